/*
 * Coordinates the play-scene UI. startState and quitState show and hide child UI panels as
 * PlayState enters or leaves each state. pause, resume, retry, exit and next carry out the menu
 * actions, which are reached from UIPause among others. Pausing freezes the game through
 * Time.timeScale and records the pause in PlayState. On Android, calls on the current activity
 * show or hide a feature view; every such call is skipped when no activity was obtained.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
	public GameObject ball;
	AndroidJavaClass jc;
	AndroidJavaObject currentActivity;
	private bool isPaused;
	void Awake()
	{
		// The current Android activity is fetched once through the UnityPlayer class and reused by
		// every later call.
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Runs on both pause and resume of the application. The feature icon is hidden either way, and
	/// the game is paused only after the first start and only during the flick or move states.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideFeatureIconView");
		}
		if (!GameData.isFirstStartGame)
		{
			if (PlayState.getState() == PlayState.State.PLAY_FLICK
				|| PlayState.getState() == PlayState.State.PLAY_MOVE)
			{
				if (PlayState.getState() != PlayState.State.PLAY_RESULT)
				{
					pause();
				}
			}
		}
	}

	public void pause()
	{
		// The isPaused guard makes repeated calls harmless, so the pause panel and sound pause
		// happen only once.
		if (!isPaused)
		{
			isPaused = true;
			if (currentActivity != null)
			{
				currentActivity.Call("internalShowFeatureView");
			}
			// A time scale of 0 stops time-scaled updates until resume or exit restores it.
			Time.timeScale = 0;
			this.GetComponentInChildren<UIPause>().show();
			PlayState.setToPause();
			this.GetComponentInChildren<UIPlaying>().showPause(false);
			AudioController.pauseSounds();
		}

	}

	public void nextStrike()
	{
		ball.GetComponent<GolfBallControler>().judgeResult();
		this.GetComponentInChildren<UIPlaying>().showNextStrike(false);
	}

	public void resume()
	{
		// resume has no guard and restores GlobalDefine.TIME_SCALE rather than 1.
		isPaused = false;
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideFeatureView");
		}
		Time.timeScale = GlobalDefine.TIME_SCALE;
		PlayState.pauseBack();
		this.GetComponentInChildren<UIPause>().hide();
		this.GetComponentInChildren<UIPlaying>().showPause(true);
		AudioController.resumeSounds();
	}

	public void retry_pauseUi()
	{
		// resume runs first to restore the time scale and PlayState, and the state is then reset
		// to PRE_PLAY.
		resume();
		this.GetComponentInChildren<UIPause>().hide();
		this.GetComponentInChildren<UIPlaying>().showNextStrike(false);
		AudioController.stopAllSounds();
		PlayState.setState(PlayState.State.PRE_PLAY);
	}

	public void retry_resultUi()
	{
		this.GetComponentInChildren<UIResult>().hide();
		AudioController.stopAllSounds();
		PlayState.setState(PlayState.State.PRE_PLAY);
	}

	public void exit()
	{
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideFeatureView");
		}
		// exit sets the time scale to 1 directly, so it also works from the paused state.
		Time.timeScale = 1;
		AudioController.stopAllSounds();
		GameLevel.backToStart();
	}

	public void next()
	{
		this.GetComponentInChildren<UIResult>().hide();
		Level level = LevelManager.getNextLevel(true);
		// The level counter advances whether or not a next level exists.
		GameLevel.level++;

		if (level != null)
		{
			Application.LoadLevel(level.getName());
			ball.GetComponent<GolfBallControler>().resetData();
		}
		else
		{
			// With no next level, the current scene is kept and play returns to PLAY_READY.
			ball.GetComponent<GolfBallControler>().resetData();
			PlayState.setState(PlayState.State.PLAY_READY);
		}
	}

	public void startState(PlayState.State state)
	{
		switch (state)
		{
			case PlayState.State.LOADING:
				break;
			case PlayState.State.START:
				this.GetComponentInChildren<UIStart>().show();
				if (GameMode.getMode() == GameMode.MODE_CAREER)
				{
					// Career flick total is the field count times the repeat count; for example, 3
					// fields repeated twice gives 6 flicks.
					this.GetComponentInChildren<UIPlaying>().setFlickTimes(
						LevelManager.getCurrentLevel().getCountFilds() * LevelManager.getCurrentLevel().getRepeatTimes());
				}
				break;
			case PlayState.State.PLAY_READY:
				// Career mode shows the remaining flick count; challenge mode pauses the timer
				// while aiming.
				if(GameMode.getMode() == GameMode.MODE_CAREER)
				{
					this.GetComponentInChildren<UIPlaying>().setCountFlick(this.ball.GetComponent<GolfBallControler>().getCountFlick());
				}
				else
				{
					this.GetComponentInChildren<UIPlaying>().pauseCountTime();
				}
				
				this.GetComponentInChildren<UIPlaying>().setScore(ball.GetComponent<UserScore>().getRoundScore());
				this.GetComponentInChildren<UIPlaying>().setWindPower(LevelManager.getCurrentLevel().getCurrentField().getWindPower());
				this.GetComponentInChildren<UIPlaying>().show();
				this.GetComponentInChildren<UIGuide>().show();
				if(GameMode.getMode() == GameMode.MODE_CHALLENGE)
				{
					this.GetComponentInChildren<UICountDown>().hide();
				}
				break;
			case PlayState.State.PLAY_FLICK:
				// The challenge timer runs only from the flick state, and PLAY_READY pauses it
				// again.
				if(GameMode.getMode() == GameMode.MODE_CHALLENGE)
				{
					this.GetComponentInChildren<UIPlaying>().startCountTime();
				}
				break;
			case PlayState.State.PLAY_MOVE:
				this.GetComponentInChildren<UIPlaying>().showNextStrike(true);
				break;
			case PlayState.State.PLAY_SCORE:
				this.GetComponentInChildren<UIScore>().show();
				break;
			case PlayState.State.PLAY_RESULT:
				this.GetComponentInChildren<UIPlaying>().hide();
				this.GetComponentInChildren<UIResult>().show();
				break;
			case PlayState.State.PAUSE:
				break;
			case PlayState.State.QUIT:
				break;
			default:
				break;
		}
	}

	public void quitState(PlayState.State state)
	{
		switch (state)
		{
			case PlayState.State.LOADING:
				break;
			case PlayState.State.START:
				this.GetComponentInChildren<UIStart>().hide();
				break;
			case PlayState.State.PLAY_READY:
				break;
			case PlayState.State.PLAY_FLICK:
				this.GetComponentInChildren<UIGuide>().hide();
				break;
			case PlayState.State.PLAY_MOVE:
				break;
			case PlayState.State.PLAY_SCORE:
				// The round score is refreshed as the score panel closes, so the playing panel
				// shows the new total.
				this.GetComponentInChildren<UIPlaying>().setScore(ball.GetComponent<UserScore>().getRoundScore());
				this.GetComponentInChildren<UIScore>().hide();
				this.GetComponentInChildren<UIPlaying>().showNextStrike(false);

				break;
			case PlayState.State.PLAY_RESULT:
				break;
			case PlayState.State.PAUSE:
				break;
			case PlayState.State.QUIT:
				break;
			default:
				break;
		}
	}
}
