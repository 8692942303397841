/*
 * Static play state machine that keeps the ball, camera and UI controllers in step. init must be
 * called first. setState then closes the old state on each controller, records it as lastState and
 * opens the new one.
 */
using UnityEngine;

public class PlayState
{
	public enum State{
		LOADING,
		START,
		PRE_PLAY,
		PLAY_READY,
		PLAY_FLICK,
		PLAY_MOVE,
		PLAY_SCORE,
		PLAY_RESULT,
		PAUSE,
		QUIT,
		NULL
	};
	
	private static State currentState = State.NULL;
	private static State lastState = State.NULL;
	private static State cacheState;
	
	private static bool isEffective = true;
	
	private static Initer initer;
	private static GolfBallControler ballController;
	private static CameraController cameraController;
	private static UIController uiController;
	public static void init(GolfBallControler ballCtrl, CameraController cameraCtrl, UIController uiCtrl, Initer newIniter)
	{
		ballController = ballCtrl;
		cameraController = cameraCtrl;
		uiController = uiCtrl;
		initer = newIniter;
	}
	
	public static void setEffective(bool effective)
	{
		isEffective = effective;
	}
	
	public static PlayState.State getState ()
	{
		// While not effective, callers see the previous state instead of the current one.
		if(!isEffective)
		{
			return lastState;
		}
	
		return currentState;
	}
	
	public static PlayState.State getLastState()
	{
		return lastState;
	}
		
	public static void setState(State state)
	{
		if(ballController == null || cameraController == null || uiController == null)
		{
			Debug.LogError("forget to init playstate?");
			return;
		}
		
		// The tutorial overlay sees the change before the controllers do.
		if(GameData.isFirstStartGame)
		{
			initer.setState(state);
		}
		
		ballController.quitState(currentState);
		cameraController.quitState(currentState);
		uiController.quitState(currentState);
	
		lastState = currentState;
		currentState = state;
	
		ballController.startState(currentState);
		cameraController.startState(currentState);
		uiController.startState(currentState);
		
		// Every state change leaves input blocked.
		InputState.isAcceptInput=false;
	}
	
	public static void pauseBack()
	{
		currentState = cacheState;
	}
	
	/// <summary>
	/// Pausing swaps states without calling quitState or startState, and pauseBack restores the
	/// cached state the same way.
	/// </summary>
	public static void setToPause ()
	{
		cacheState = currentState;
		currentState = State.PAUSE;
	}
}
