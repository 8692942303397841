/*
 * Runs the first-play tutorial overlay on top of normal play. PlayState.setState forwards each new
 * play state to setState while GameData.isFirstStartGame is set. setState picks the tutorial
 * phase, shows its hint and may freeze time, and Update then polls that phase every frame, waiting
 * for a tap, swipe, tilt or click before restoring time or ending the tutorial. Fields
 * firstInGameState, tiltHintTime and the swing flags carry progress between those calls. Tutorial
 * levels and other levels take separate branches, and only the latter reads the mouse in the
 * camera and end phases. Awake must run before any state change so PlayState holds this scene's
 * controllers.
 */
using UnityEngine;

public class Initer:MonoBehaviour
{
	/// <summary>
	/// Handed to PlayState.init so that PlayState.setState can call setState on this component.
	/// </summary>
	public Initer initer;
	public GolfBallControler ballCtrl;
	public CameraController cameraCtrl;
	public UIController uiCtrl;
	
	public GameObject describeText;
	public GameObject continueText;
	public GameObject describeTextEx;
	public GameObject initFinger;
	public GameObject initPhone;
	
	public GUITexture BonusScore;
	public GUITexture ScoreLevel;
	public NumberTexture ScoreNum;
	public UIScore uiScore;
	public GameObject UIPlaying;
	public GameObject BT_next;
	public GameObject BT_MainMenu;

	public MyButton pauseButton;
	
	/// <summary>
	/// Current tutorial phase. setState writes it on each play-state change, and Update itself only
	/// moves Begin to Wait.
	/// </summary>
	private FirstInGameState firstInGameState;
	private bool flickInfoWillHide = false;
	/// <summary>
	/// Grows by 0.02 per Update call, not by elapsed time, so the tilt hint appears after about 50
	/// frames of the flick phase.
	/// </summary>
	private float tiltHintTime = 0f;
	private bool isTiltHintShown = false;
	/// <summary>
	/// Each flag latches true once the device tilts past 0.5 on the y axis in its direction, and
	/// this class never resets them.
	/// </summary>
	private bool swingLeftFlag = false;
	private bool swingRightFlag = false;
	/// <summary>
	/// Static, so it outlives scene reloads and the global setup in Awake happens once per run.
	/// </summary>
	private static bool isInit = false;
	

	public FirstInGameState tmpState;
	
	public enum FirstInGameState
	{
		Wait,
		Begin,
		Phase_moveCamera,
		Phase_flick,
		Phase_controle,
		Phase_end,
	}
	
	void Awake()
	{
		if(!isInit)
		{
			MyGlobalDefine.init();
			SceneData.init();
			isInit = true;
		}
		
		// Runs on every Awake, so PlayState always points at the controllers of the scene just
		// loaded.
		PlayState.init(ballCtrl,cameraCtrl,uiCtrl,initer);
		
		firstInGameState = FirstInGameState.Begin;
		// The pause button stays hidden for the whole first game, and the Begin phase hides it
		// again each frame.
		if(GameData.isFirstStartGame)
		{
			pauseButton.hide();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Tutorial levels take this branch, and nothing runs unless the first-start flag is still
		// set.
		if (GameLevel.isTutorial)
		{
			if(GameData.isFirstStartGame)
			{
				switch(firstInGameState)
				{
				// Wait idles until setState picks the next phase; here it also keeps the in-play
				// UI hidden every frame.
				case FirstInGameState.Wait:
					if (GameLevel.isTutorial) {
						UIPlaying.SetActiveRecursively(false);
					}
					break;
				case FirstInGameState.Begin:
					pauseButton.hide();
					initFinger.active=false;
					// A new touch or a left click ends the "Let's prepare." pause that setState
					// sets up on PLAY_READY.
					if((Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
							||Input.GetMouseButtonDown(0))
					{
						// Time was frozen at 0 by setState, and GlobalDefine.TIME_SCALE is the
						// scale play runs at.
						Time.timeScale = GlobalDefine.TIME_SCALE;
						continueText.active = false;
						describeText.active = false;
						describeTextEx.active = true;
						describeTextEx.guiText.text=string.Empty;
						
						
						firstInGameState = FirstInGameState.Wait;
					}
					break;
				case FirstInGameState.Phase_moveCamera:
					if(Input.touchCount >0 )
					{
						// Only a touch above 400 reference units enables the ball; with a height
						// scale of 1.5 the limit is 600 pixels from the bottom.
						if(Input.touches[0].position.y>400f*GlobalDefine.SCREEN_SCALE_HEIGHT)
						{
							ballCtrl.enabled=true;
						}
						if(ballCtrl.enabled)
						{
							// Once the ball is enabled, lifting the finger switches the hint from
							// camera swiping to flicking.
							if(Input.touches[0].phase == TouchPhase.Ended||
								Input.touches[0].phase == TouchPhase.Canceled)
							{
								describeText.guiText.text = "Flick to proper direction.";
								describeTextEx.guiText.text = "Faster flick means harder hit.";
								initFinger.animation.Play("FirstPlayFlick");
								flickInfoWillHide = true;
							}
						}
					}
					
					break;
				case FirstInGameState.Phase_flick:
					if(initFinger.active)
					{
						initFinger.active=false;
					}
					
					tiltHintTime+=0.02f;
					// After the timer passes 1, the first frame shows the tilt hint and freezes
					// time, and later frames wait for the player.
					if(tiltHintTime>1)
					{
						if(!isTiltHintShown)
						{
							initPhone.active = true;
							describeText.active = true;
							describeText.guiText.text = "Lean device to control ball";
							continueText.active = true;
							continueText.guiText.text = "Tap to skip";
							isTiltHintShown = true;
							// Update keeps running at time scale 0, so touches and tilt are still
							// read while play is frozen.
							Time.timeScale = 0;
						}
						else
						{
							if(Input.acceleration.y>0.5f)
							{
								swingRightFlag = true;
							}
							if(Input.acceleration.y<-0.5f)
							{
								swingLeftFlag = true;
							}
						
						
							// Both directions must have been seen, in one frame or across many,
							// before the hint closes by itself.
							if(swingRightFlag && swingLeftFlag)
							{
								initPhone.active = false;
								describeText.active = false;
								continueText.active = false;
								
								Time.timeScale = GlobalDefine.TIME_SCALE;
							}
						
							// Any touch or click skips the tilt lesson at once.
							if(Input.touchCount > 0 || Input.GetMouseButtonDown(0))
							{
								initPhone.active = false;
								describeText.active = false;
								continueText.active = false;
								
								Time.timeScale = GlobalDefine.TIME_SCALE;
							}
						
						}
					}
					break;
				case FirstInGameState.Phase_end:
					
					describeText.active = true;
					describeText.guiText.text = "Good! Now for real!";
					if (GameLevel.isTutorial) {
						BT_MainMenu.active=true;
						if(Input.touchCount>0)
						{
							Touch tmpTouch = Input.touches[0];
							// Only a touch that ends inside the main-menu button's screen
							// rectangle leaves the tutorial.
							if(tmpTouch.phase == TouchPhase.Ended)
							{
								if(this.inArea(tmpTouch,BT_MainMenu))
								{
									GameData.saveFirstInGameFalse();
									// Set to 1 directly, because PLAY_SCORE left
									// GlobalDefine.TIME_SCALE at 0.
									Time.timeScale = 1.0f;
									continueText.active=false;
									BT_MainMenu.active=false;
									AudioController.stopAllSounds();
									GameLevel.backToStart ();
								}
							}
						}
					} else {
						continueText.active=true;
						continueText.guiText.text = "Tap to continue";
						if(Input.touchCount>0 )
						{
							GameData.saveFirstInGameFalse();
							
							
							
							// Turns off every child of this object, then turns the object itself
							// back on so it stays active.
							gameObject.SetActiveRecursively(false);
							gameObject.active=true;
							
							
							
							ScoreLevel.enabled=false;
							BonusScore.enabled=false;
							ScoreNum.hide();
							uiScore.hide();
							BT_next.active=true;
							uiCtrl.retry_pauseUi();
						}
					}
					break;
				}
			}
		}
		else
		{
			// Other levels in the first game use the same phases, but input also comes from the
			// mouse.
			if(GameData.isFirstStartGame)
			{
				switch(firstInGameState)
				{
				// Here Wait does nothing, and the in-play UI is left as it is.
				case FirstInGameState.Wait:
					break;
				case FirstInGameState.Begin:
					pauseButton.hide();
					initFinger.active=false;
					if((Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
						||Input.GetMouseButtonDown(0))
					{
						Time.timeScale = GlobalDefine.TIME_SCALE;
						continueText.active = false;
						describeText.active = false;
						
						
						firstInGameState = FirstInGameState.Wait;
					}
					break;
				case FirstInGameState.Phase_moveCamera:
					if(Input.touchCount >0 )
					{
						if(Input.touches[0].position.y>400f*GlobalDefine.SCREEN_SCALE_HEIGHT)
						{
							ballCtrl.enabled=true;
						}
						if(ballCtrl.enabled)
						{
							if(Input.touches[0].phase == TouchPhase.Ended||
								Input.touches[0].phase == TouchPhase.Canceled)
							{
								describeText.guiText.text = "Flick to proper direction.";
								describeTextEx.active = true;
								describeTextEx.guiText.text = "Faster flick means harder hit.";
								initFinger.active=true;
								initFinger.animation.Play("FirstPlayFlick");
								flickInfoWillHide = true;
							}
						}
					}
					// Mouse version of the touch branch above, using the same 400-unit height
					// limit. The frame of the release counts too, so the button-up is seen.
					if(Input.GetMouseButton (0) || Input.GetMouseButtonUp(0)){
						if(Input.mousePosition.y > 400f*GlobalDefine.SCREEN_SCALE_HEIGHT)
						{
							ballCtrl.enabled=true;
						}
						if(ballCtrl.enabled)
						{
							if(Input.GetMouseButtonUp(0))
							{
								describeText.guiText.text = "Flick to proper direction.";
								initFinger.active=true;
								initFinger.animation.Play("FirstPlayFlick");
								flickInfoWillHide = true;
							}
						}
					}
					break;
				case FirstInGameState.Phase_flick:
					if(initFinger.active)
					{
						initFinger.active=false;
					}
					
					tiltHintTime+=0.02f;
					if(tiltHintTime>1)
					{
						if(!isTiltHintShown)
						{
							initPhone.active = true;
							describeText.active = true;
							describeText.guiText.text = "Lean device to control ball";
							continueText.active = true;
							continueText.guiText.text = "Tap to skip";
							isTiltHintShown = true;
							Time.timeScale = 0;
						}
						else
						{
							if(Input.acceleration.y>0.5f)
							{
								swingRightFlag = true;
							}
							if(Input.acceleration.y<-0.5f)
							{
								swingLeftFlag = true;
							}
						
						
							if(swingRightFlag && swingLeftFlag)
							{
								initPhone.active = false;
								describeText.active = false;
								continueText.active = false;
								
								Time.timeScale = GlobalDefine.TIME_SCALE;
							}
							
							if(Input.touchCount > 0 || Input.GetMouseButtonDown(0))
							{
								initPhone.active = false;
								describeText.active = false;
								continueText.active = false;
							
								Time.timeScale = GlobalDefine.TIME_SCALE;
							}
						
						}
					}
					break;
				case FirstInGameState.Phase_end:
					
					describeText.active = true;
					describeText.guiText.text = "Good! Now for real!";
					continueText.active=true;
					continueText.guiText.text = "Tap to continue";
					// Any touch at all ends the first game here, not only a tap on a button.
					if(Input.touchCount>0 )
					{
						GameData.saveFirstInGameFalse();
						
						
						
						// Unlike the tutorial branch, the object stays off, so this component's
						// Update stops too.
						gameObject.SetActiveRecursively(false);
						ScoreLevel.enabled=false;
						BonusScore.enabled=false;
						ScoreNum.hide();
						uiScore.hide();
						// Play on at normal speed: PLAY_SCORE left TIME_SCALE at 0, which resume restores.
						GlobalDefine.TIME_SCALE = 1;
						uiCtrl.retry_pauseUi();
						BT_next.active=true;
					}
					
					
					
					// Same ending for a left click.
					if(Input.GetMouseButtonDown(0))
					{
						GameData.saveFirstInGameFalse();
						
					
						
						gameObject.SetActiveRecursively(false);
						ScoreLevel.enabled=false;
						BonusScore.enabled=false;
						ScoreNum.hide();
						uiScore.hide();
						GlobalDefine.TIME_SCALE = 1;
						uiCtrl.retry_pauseUi();
						BT_next.active=true;
					}
					break;
				}
			}
		}

	}

	public void setState(PlayState.State newState)
	{
		// In Timing mode the clock is paused on every state change while the tutorial runs.
		if (GameLevel.isTutorial) {
			if (GameMode.getMode () == (int)GameMode.GameModeType.Timing) {
				UIPlaying.GetComponent<UIPlaying> ().pauseCountTime ();
			}
			switch (newState) {
			case PlayState.State.PLAY_READY:
				BT_next.active = false;
				describeText.active = true;
				describeText.guiText.text = "Let's prepare.";
				continueText.active = true;
				firstInGameState = FirstInGameState.Begin;
				ballCtrl.enabled = false;
				// Freezes play until Update sees a tap in the Begin phase.
				Time.timeScale = 0;
				break;
			case PlayState.State.PLAY_FLICK:
				describeText.active = true;
				describeText.guiText.text = "Swipe to adjust camera.";
				initFinger.active = true;
				initFinger.animation.wrapMode = WrapMode.Loop;
				initFinger.animation.Play ("FirstPlayMoveCamera");
				firstInGameState = FirstInGameState.Phase_moveCamera;
				break;
			case PlayState.State.PLAY_MOVE:
				firstInGameState = FirstInGameState.Phase_flick;
				describeText.active = false;
				describeTextEx.active = false;
				initFinger.active = false;
				flickInfoWillHide = false;
				tiltHintTime = 0;
				break;
			case PlayState.State.PLAY_SCORE:
				tiltHintTime = 0;
				Time.timeScale = 0;
				// Zeroing TIME_SCALE too means a restore to TIME_SCALE keeps play frozen; the
				// non-tutorial Phase_end sets it back to 1.
				GlobalDefine.TIME_SCALE = 0;
				firstInGameState = FirstInGameState.Phase_end;
				break;
			}
		} else {
			if (GameMode.getMode () == (int)GameMode.GameModeType.Timing) {
				UIPlaying.GetComponent<UIPlaying> ().pauseCountTime ();
			}
			switch (newState) {
			case PlayState.State.PLAY_READY:
				BT_next.active = false;
				describeText.active = true;
				describeText.guiText.text = "Let's prepare.";
				continueText.active = true;
				firstInGameState = FirstInGameState.Begin;
				ballCtrl.enabled = false;
				Time.timeScale = 0;
				break;
			case PlayState.State.PLAY_FLICK:
				describeText.active = true;
				describeText.guiText.text = "Swipe to adjust camera.";
				initFinger.active = true;
				initFinger.animation.wrapMode = WrapMode.Loop;
				initFinger.animation.Play ("FirstPlayMoveCamera");
				firstInGameState = FirstInGameState.Phase_moveCamera;
				break;
			case PlayState.State.PLAY_MOVE:
				firstInGameState = FirstInGameState.Phase_flick;
				describeText.active = false;
				describeTextEx.active = false;
				initFinger.active = false;
				flickInfoWillHide = false;
				tiltHintTime = 0;
				break;
			case PlayState.State.PLAY_SCORE:
				tiltHintTime = 0;
				Time.timeScale = 0;
				GlobalDefine.TIME_SCALE = 0;
				firstInGameState = FirstInGameState.Phase_end;
				break;
			}
		}
	}
	/// <summary>
	/// True when the touch lies strictly inside the object's GUITexture screen rectangle. Both use
	/// pixel coordinates, and a touch exactly on an edge counts as outside.
	/// </summary>
	private bool inArea(Touch touch,GameObject mArea){
		if(touch.position.x > mArea.guiTexture.GetScreenRect().xMin && touch.position.x < mArea.guiTexture.GetScreenRect().xMax){
			
			if(touch.position.y > mArea.guiTexture.GetScreenRect().yMin && touch.position.y < mArea.guiTexture.GetScreenRect().yMax){
				return true;
			}
		}
		
		return false;
	}
}
