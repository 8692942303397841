using UnityEngine;

/// <summary>
/// The main camera's part of the play: PlayState calls it between the ball and the UI. It plays the
/// intro, starts the countdown, classifies touches, turns around the ball before a flick and
/// follows the ball in flight.
/// </summary>
public class CameraController : MonoBehaviour
{
	private const float DISTANCE_BEHIND_BALL = 2f;
	private const float HEIGHT_ABOVE_BALL = 0.5f;
	/// <summary>
	/// Degrees the camera turns around the ball per pixel of drag.
	/// </summary>
	private const float DEGREE_PER_PIXEL = 0.2f;
	private const float FOLLOW_SPEED = 5f;
	private const float LOOKAT_SPEED = 3f;

	public Transform ball;
	public UICountDown countDown;

	/// <summary>
	/// Set after the first landing: the camera stays and turns smoothly to the ball.
	/// </summary>
	public bool isSmoothLookat;
	/// <summary>
	/// In flight: the camera follows behind the ball along its motion.
	/// </summary>
	public bool isFollowBallVelocity;

	/// <summary>
	/// Set on entering PLAY_READY; the next frame, once the UI has taken the state, the countdown
	/// (career) or the flick (challenge) begins.
	/// </summary>
	private bool isReadyPending;

	void Update()
	{
		// A state set with setEffective(false) takes effect from the next frame on.
		PlayState.setEffective(true);
		// The touch that changed the state is not read again once the finger is up.
		if (Input.touchCount == 0)
		{
			InputState.isAcceptInput = true;
		}
		else
		{
			TouchArea.updateTouch(Input.GetTouch(0));
		}

		switch (PlayState.getState())
		{
		case PlayState.State.START:
			if (!animation.isPlaying)
			{
				PlayState.setState(PlayState.State.PRE_PLAY);
			}
			break;
		case PlayState.State.PLAY_READY:
			if (isReadyPending)
			{
				isReadyPending = false;
				if (GameMode.getMode() == (int)GameMode.GameModeType.Career)
				{
					countDown.show();
				}
				else
				{
					PlayState.setState(PlayState.State.PLAY_FLICK);
				}
			}
			break;
		case PlayState.State.PLAY_FLICK:
			if (Input.touchCount > 0 && TouchArea.isMoveCamera() && Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				turnAroundBall(Input.GetTouch(0).deltaPosition.x * DEGREE_PER_PIXEL);
			}
			break;
		case PlayState.State.PLAY_MOVE:
			followBall();
			break;
		}
	}

	private void turnAroundBall(float degree)
	{
		Vector3 euler = transform.rotation.eulerAngles;
		transform.rotation = Quaternion.Euler(euler.x, euler.y + degree, 0);
		transform.position = ball.position - transform.rotation * Vector3.forward * DISTANCE_BEHIND_BALL + HEIGHT_ABOVE_BALL * Vector3.up;
	}

	private void followBall()
	{
		if (isFollowBallVelocity)
		{
			Vector3 motion = ball.rigidbody.velocity;
			motion.y = 0;
			if (motion.magnitude > 0.1f)
			{
				Vector3 behind = ball.position - motion.normalized * DISTANCE_BEHIND_BALL + HEIGHT_ABOVE_BALL * Vector3.up;
				transform.position = Vector3.Lerp(transform.position, behind, Time.deltaTime * FOLLOW_SPEED);
			}
			transform.rotation = Quaternion.LookRotation(ball.position - transform.position);
		}
		else if (isSmoothLookat)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(ball.position - transform.position), Time.deltaTime * LOOKAT_SPEED);
		}
	}

	public void startState(PlayState.State state)
	{
		switch (state)
		{
		case PlayState.State.START:
			animation.Play();
			break;
		case PlayState.State.PLAY_READY:
			isReadyPending = true;
			break;
		case PlayState.State.PLAY_MOVE:
			isFollowBallVelocity = true;
			isSmoothLookat = false;
			break;
		}
	}

	public void quitState(PlayState.State state)
	{
		switch (state)
		{
		case PlayState.State.PLAY_MOVE:
			isFollowBallVelocity = false;
			isSmoothLookat = false;
			break;
		}
	}
}
