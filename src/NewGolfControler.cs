/*
 * Turns a swipe gesture, a press duration and a start and target position into a launch velocity
 * for the ball. strickBall first rejects long presses and short swipes, then derives flight time
 * from horizontal distance, vertical speed from gravity, yaw from the swipe's sideways slant, and
 * forward speed from distance plus gesture and press-time corrections. The result goes into the
 * static OUT_ball_flick_velocity, so callers read it only after a true return; a false return
 * leaves the previous value in place.
 */
using UnityEngine;

public class NewGolfControler {

	/// <summary>
	/// Each ONE_OVER constant is the reciprocal of its STEP, the width of its MIN to MAX range, so
	/// multiplying by it maps a value onto a 0 to 1 scale within that range.
	/// </summary>
	public const float MIN_FLY_TIME = 2.5f;
	public const float MAX_FLY_TIME = 5f;
	public const float FLY_TIME_STEP = 2.5f;
	public const float ONE_OVER_FLY_TIME_STEP = 0.4f;
	
	public const float MIN_DISTANCE = 9f;
	public const float MAX_DISTANCE = 100f;
	public const float DISTANCE_STEP = 91f;
	public const float ONE_OVER_DISTANCE_STEP = 0.010989011f;
	
	public const float MIN_BASE_GESTURE_PERCENT = 0.2f;
	public const float MAX_BASE_GESTURE_PERCENT = 0.6f;
	public const float MID_BASE_GESTURE_PERCENT = 0.4f;
	public const float BASE_GESTURE_PERCENT_STEP = 0.20000002f;
	public const float ONE_OVER_BASE_GESTURE_PERCENT_STEP = 4.9999995f;
	
	public const float MIN_BASE_GESTURE_PERCENT_SMALL_SCREEN = 0.1f;
	public const float MAX_BASE_GESTURE_PERCENT_SMALL_SCREEN = 0.7f;
	public const float MID_BASE_GESTURE_PERCENT_SMALL_SCREEN = 0.4f;
	public const float BASE_GESTURE_PERCENT_STEP_SMALL_SCREEN = 0.29999998f;
	public const float ONE_OVER_BASE_GESTURE_PERCENT_STEP_SMALL_SCREEN = 3.3333335f;
	
	
	public const float MIN_BASE_ADJUSTMENT = -3f;
	public const float MAX_BASE_ADJUSTMENT = 1.5f;
	public const float MID_BASE_ADJUSTMENT = -0.75f;
	public const float BASE_ADJUSTMENT_STEP = 2.25f;
	
	public const float MAX_PRESS_TIME = 1f;
	public const float MIN_PRESS_TIME = 0f;
	public const float PRESS_TIME_STEP = 1f;
	public const float ONE_OVER_PRESS_TIME_STEP = 1f;
	
	public const float MAX_PRESS_TIME_SMALL_SCREEN = 1f;
	public const float MIN_PRESS_TIME_SMALL_SCREEN = 0f;
	public const float PRESS_TIME_STEP_SMALL_SCREEN = 1f;
	public const float ONE_OVER_PRESS_TIME_STEP_SMALL_SCREEN = 1f;
	
	public const float MAX_TIME_ADJUSTMENT = 0.8f;
	public const float MIN_TIME_ADJUSTMENT = -0.8f;
	public const float TIME_ADJUSTMENT_STEP = 1.6f;
	
	public const float GESTURE_ROTATION_STEP = 90f;
	public const float ONE_OVER_GESTURE_ROTATION_STEP = 0.011111111f;
	
	public const float MAX_ROTATION = 40f;
	public const float MIN_ROTATION = -40f;
	public const float MID_ROTATION = 0f;
	public const float ROTATION_STEP = 80f;
	
	public static Vector3 CONST_gravity = Physics.gravity;
	
	public static Vector3 OUT_ball_flick_velocity;
	
	public static bool strickBall (Vector3 startPosition, Vector3 endPosition, Vector2 startGesture, Vector2 endGesture, Quaternion rotation, float duringTime)
	{
		Vector2 gestureVector = endGesture - startGesture;
		// Gesture length is the vertical swipe as a fraction of screen height, so the result does
		// not depend on resolution; screens wider than 350 pixels use the narrower 0.2 to 0.6
		// band, and longer swipes are clamped rather than rejected.
		float gestureScale = gestureVector.y / Screen.height;
		
		if (Screen.width > 350) {
			if (duringTime > MAX_PRESS_TIME) return false;
			if (gestureScale > MAX_BASE_GESTURE_PERCENT) gestureScale = MAX_BASE_GESTURE_PERCENT;
			else if (gestureScale < MIN_BASE_GESTURE_PERCENT) return false;
		} else {
			if (duringTime > MAX_PRESS_TIME_SMALL_SCREEN) return false;
			if (gestureScale > MAX_BASE_GESTURE_PERCENT_SMALL_SCREEN) gestureScale = MAX_BASE_GESTURE_PERCENT_SMALL_SCREEN;
			else if (gestureScale < MIN_BASE_GESTURE_PERCENT_SMALL_SCREEN) return false;
		}
			

		float heightDifference = endPosition.y - startPosition.y;
		float horizontalDifference = Vector2.Distance(new Vector2(startPosition.x, startPosition.z), new Vector2(endPosition.x, endPosition.z));
		
		// Flight time grows linearly with distance and is not clamped: at 54.5 units the scale is
		// (54.5 - 9) / 91 = 0.5, giving 2.5 + 0.5 * 2.5 = 3.75 seconds.
		float distanceScale = (horizontalDifference - MIN_DISTANCE) * ONE_OVER_DISTANCE_STEP;
		float flightDuration = MIN_FLY_TIME + distanceScale * FLY_TIME_STEP;
		
		float oneOverFlightDuration = 1f / flightDuration;
		
		float horizontalSpeed = horizontalDifference * oneOverFlightDuration;
		// Solves height = v*T + g*T*T/2 for v, so the ball reaches the target height at time T;
		// since gravity's y is negative, this adds upward speed.
		float verticalSpeed = heightDifference*oneOverFlightDuration - CONST_gravity.y*flightDuration/2f;

		float rotationOnY = rotation.eulerAngles.y;
		// The swipe's y is positive here because shorter swipes were rejected above; the angle is
		// scaled by 80/90, so a 45-degree swipe turns the shot 40 degrees.
		float turnDegree = Mathf.Atan (gestureVector.x / gestureVector.y) * Mathf.Rad2Deg * ONE_OVER_GESTURE_ROTATION_STEP * ROTATION_STEP;
		
		Quaternion rot = Quaternion.Euler(0, rotationOnY+turnDegree, 0);

		float addForceScale, pressTimeScale;
		
		if (Screen.width > 350) {
			// Both screen sizes map their gesture band onto -3 to 1.5, for example 0.6 here gives
			// -0.75 + 0.2 * 2.25 * 5 = 1.5; press time maps 0 to 1 second onto 0.8 to -0.8.
			addForceScale = MID_BASE_ADJUSTMENT + (gestureScale - MID_BASE_GESTURE_PERCENT)*BASE_ADJUSTMENT_STEP*ONE_OVER_BASE_GESTURE_PERCENT_STEP; 
			pressTimeScale = MAX_TIME_ADJUSTMENT - TIME_ADJUSTMENT_STEP*duringTime*ONE_OVER_PRESS_TIME_STEP;
		} else {
			addForceScale = MID_BASE_ADJUSTMENT + (gestureScale - MID_BASE_GESTURE_PERCENT)*BASE_ADJUSTMENT_STEP * ONE_OVER_BASE_GESTURE_PERCENT_STEP_SMALL_SCREEN;
			pressTimeScale = MAX_TIME_ADJUSTMENT - TIME_ADJUSTMENT_STEP*duringTime*ONE_OVER_PRESS_TIME_STEP_SMALL_SCREEN;
		}
		
		// The two corrections act as extra or missing distance spread over the same flight time.
		horizontalSpeed = (horizontalDifference+addForceScale+pressTimeScale)*oneOverFlightDuration;
		// Speed is built along local forward z, then rotated about the vertical axis by the base
		// yaw plus the swipe turn.
		OUT_ball_flick_velocity = rot*new Vector3(0, verticalSpeed, horizontalSpeed);
		
		return true;
	}
}
