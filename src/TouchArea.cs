/*
 * Classifies where a press began into a flick, camera move, pause button or wait area. The result
 * is kept in one static field that the is-methods read until the next press. On Android the passed
 * touch is examined only in its Began phase. On Windows the touch argument is ignored and the left
 * mouse button is read instead.
 */
using UnityEngine;

public class TouchArea
{
	/// <summary>
	/// Starts as the flick area (0) until a press is classified.
	/// </summary>
	private static int currentAera = 0;
	private static int AERA_FLICK = 0;
	private static int AERA_MOVE_CAMERA = 1;
	private static int AERA_BUTTON_PAUSE = 2;
	private static int AERA_WAIT = 3;
	private static float MOVE_CAMERA = 400f;
	private static float FLICK_BALL = 400f;
	private static Vector2 pauseButtonSize = new Vector2(60, 60);

	public TouchArea()
	{
	}

	public static void updateTouch(Touch touch)
	{
		if (RuntimePlatform.Android == Application.platform)
		{
			if (touch.phase == TouchPhase.Began)
			{
				// The pause square sits at the bottom-left corner and is scaled by the screen.
				// Example: a scale of (2, 2) gives a 120 by 120 pixel area.
				if (touch.position.x > 0f && touch.position.x < pauseButtonSize.x * MyGlobalDefine.screenScale.x
					&& touch.position.y > 0f && touch.position.y < pauseButtonSize.y * MyGlobalDefine.screenScale.y)
				{
					currentAera = AERA_BUTTON_PAUSE;
					return;
				}
				// Both thresholds are 400 scaled, so the wait area applies only at exactly that
				// height. Example, at scale 1: y 500 is camera, y 300 is flick and y 400 is wait.
				if (touch.position.y > MOVE_CAMERA * MyGlobalDefine.screenScale.y)
				{
					currentAera = AERA_MOVE_CAMERA;
				}
				else if (touch.position.y < FLICK_BALL * MyGlobalDefine.screenScale.y)
				{
					currentAera = AERA_FLICK;
				}
				else
				{
					currentAera = AERA_WAIT;
				}
			}
		}
		else if (RuntimePlatform.WindowsPlayer == Application.platform
			|| RuntimePlatform.WindowsEditor == Application.platform)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// The mouse path has no wait area: a press above the line moves the camera, one
				// outside the pause square flicks, and one inside it counts as pause.
				if (Input.mousePosition.y > MOVE_CAMERA * MyGlobalDefine.screenScale.y)
				{
					currentAera = AERA_MOVE_CAMERA;
				}
				else if (Input.mousePosition.y > pauseButtonSize.y * MyGlobalDefine.screenScale.y
					|| Input.mousePosition.x > pauseButtonSize.x * MyGlobalDefine.screenScale.x)
				{
					currentAera = AERA_FLICK;
				}
				else
				{
					currentAera = AERA_BUTTON_PAUSE;
				}
			}
		}
	}

	public static bool isFlick()
	{
		return currentAera == AERA_FLICK;
	}

	public static bool isMoveCamera()
	{
		return currentAera == AERA_MOVE_CAMERA;
	}

	public static bool isButtonPause()
	{
		return currentAera == AERA_BUTTON_PAUSE;
	}
}
