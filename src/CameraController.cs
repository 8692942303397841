using UnityEngine;

/// <summary>
/// The main camera's part of the play: PlayState calls it between the ball and the UI.
/// </summary>
public class CameraController : MonoBehaviour
{
	/// <summary>
	/// Set after the first landing: the camera stays and turns smoothly to the ball.
	/// </summary>
	public bool isSmoothLookat;
	/// <summary>
	/// In flight: the camera follows behind the ball along its motion.
	/// </summary>
	public bool isFollowBallVelocity;

	public void startState(PlayState.State state)
	{
	}

	public void quitState(PlayState.State state)
	{
	}
}
