/*
 * Stage-select screen: the player swipes sideways to cycle through stage backgrounds, taps OK to
 * load the chosen stage, or taps Back to return to the start level. A small state machine (WAIT,
 * MOVE_IN, DISPLAY, MOVE_OUT) gates input, and touches and the Escape key are read only in
 * DISPLAY. Every exit goes through MOVE_OUT, which plays the title animation, waits, and then
 * loads GameLevel.newLevel, so each exit path sets newLevel first. Coroutines carry the static
 * startSceneTimeStamp they were started with and act only if it still matches, so ones left over
 * from an earlier load of this scene do nothing.
 */
using UnityEngine;
using System.Collections;

public class GUI_NewGameScene : MonoBehaviour {
	private const float FINGER_MOVE_DELAY_TIME = 0.0f;
	private const float MOVE_IN_DURYING_TIME = 0.0f;
	/// <summary>
	/// Seconds that sceneMoveOutDelay waits after the titles start moving out, before the next
	/// level is loaded.
	/// </summary>
	private const float MOVE_OUT_DURYING_TIME = 1f;
	/// <summary>
	/// Full exp bar width in unscaled pixels; showExpBar multiplies it by
	/// GlobalDefine.SCREEN_SCALE_WIDTH.
	/// </summary>
	private const float TOTAL_EXP_BAR_WIDTH = 119f;
	


	public GameObject BT_Back;
	public GameObject BT_OK;

	public Texture TT_Back_Normal;
	public Texture TT_Back_Pressed;
	public Texture TT_OK_Normal;
	public Texture TT_OK_Pressed;
	public Texture TT_OK_Disable;


	public GameObject titles;
	public GameObject background_front;
	public GameObject background_back;
	public GameObject title_number;



	/// <summary>
	/// Index of the stage on show. It selects the texture in TT_Background, TT_Title_Number and
	/// TT_Scene_name, and it is compared with the unlocked-stage counters in GameData.
	/// </summary>
	private  int backgroundIndex;
	/// <summary>
	/// Whether Back or OK is held down; buttonBehaviour uses these flags to pair a press with a
	/// later click or with a return to the normal look.
	/// </summary>
	private bool backPressed;
	private bool startPressed;

	
	public GameObject exp_bar;
	public GameObject exp_exp;
	public GameObject image_finger;
	public GameObject sceneLock;	
	public GameObject lockText;
	
	public Texture[] TT_Background = new Texture[4];
	public Texture[] TT_Title_Number = new Texture[4];
	private bool curSceneEnable=true;
	
	public Texture[] TT_Scene_name = new Texture[4];
	private AudioControler CT_audio;
	private AndroidJavaClass jc;
	private AndroidJavaObject currentActivity;	
	
	public GameObject sceneName;
	
	/// <summary>
	/// Button callbacks passed to buttonBehaviour, which does not read their bool results.
	/// </summary>
	private delegate bool PressMethod();
	private delegate bool NormalMethod();
	private delegate bool ClickMethod();

	public enum NewGameSceneState{
		 WAIT,FIRST_IN_GUI,MOVE_IN,DISPLAY,MOVE_OUT
	}
	
	/// <summary>
	/// Swipe bookkeeping: the x position where the drag began, whether the drag is still live
	/// (cleared once it commits a page change), and the index being faded in.
	/// </summary>
	private float startPosition;
	private bool touchFingerMoved;
	private int nextIndex;
	




	
	private NewGameSceneState state;
	private bool isExpBarShowed ;
	
	/// <summary>
	/// Static, so it survives scene reloads; Start increments it, and any coroutine carrying an
	/// older value then skips its work.
	/// </summary>
	private static int startSceneTimeStamp = 0;
	
	
	/// <summary>
	/// Calls a Java method on the current Unity Android activity as soon as the object loads; each
	/// exit path calls its hide counterpart.
	/// </summary>
	private void Awake(){
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");		
		currentActivity.Call("internalShowFeatureView");		
	}



	
	/// <summary>
	/// Each press and normal handler compares the current texture first, so the sound plays only
	/// when the look actually changes and repeated calls do nothing; each returns whether it
	/// changed anything.
	/// </summary>
	private bool backPress() {
		if (BT_Back.guiTexture.texture != TT_Back_Pressed) {
			CT_audio.playButtonPressed();
			BT_Back.guiTexture.texture = TT_Back_Pressed;
			return true;
		}
		return false;
	}
	
	private bool startPress(){
		if (curSceneEnable) {
			if (BT_OK.guiTexture.texture != TT_OK_Pressed) {
				CT_audio.playButtonPressed();
				BT_OK.guiTexture.texture = TT_OK_Pressed;
				return true;
			}
		}
		return false;
	}
	
	private bool backNormal() {
		if (BT_Back.guiTexture.texture != TT_Back_Normal) {
			CT_audio.playButtonUnpressed();
			BT_Back.guiTexture.texture = TT_Back_Normal;
			return true;
		}
		
		return false;
	}
	
	private bool startNormal(){
		if (curSceneEnable) {
			if (BT_OK.guiTexture.texture != TT_OK_Normal) {
				CT_audio.playButtonUnpressed();
				BT_OK.guiTexture.texture = TT_OK_Normal;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only a release after a press counts, because the texture is still the pressed one; it sets
	/// the start level as the target and begins MOVE_OUT.
	/// </summary>
	private bool backClick() {
		if (BT_Back.guiTexture.texture != TT_Back_Normal) {
			currentActivity.Call("internalHideFeatureView");		
			CT_audio.playButtonUnpressed();
			BT_Back.guiTexture.texture = TT_Back_Normal;
			
			GameLevel.newLevel = GameLevel.GAME_LEVEL_START;		
			StartCoroutine (setState (NewGameSceneState.MOVE_OUT, startSceneTimeStamp));
			return true;
		}
		return false;
	}
		
	/// <summary>
	/// Unlock rule: indexes 0 up to the unlocked index are playable, using the career or the timed
	/// counter depending on the mode. Example: with unlockedCareerScene 1, indexes 0 and 1 load
	/// GAME_LEVEL_SCENE_1+index, while index 2 only shakes the lock. The method returns true
	/// whether or not the stage loads.
	/// </summary>
	private bool startClick(){
		if (curSceneEnable) {
			if (BT_OK.guiTexture.texture != TT_OK_Normal) {
				CT_audio.playButtonUnpressed();
				BT_OK.guiTexture.texture = TT_OK_Normal;
				
				if(GameMode.getMode()==GameMode.MODE_CAREER){
					if(backgroundIndex<=GameData.unlockedCareerScene){
						currentActivity.Call("internalHideFeatureView");		
						GameLevel.newLevel = GameLevel.GAME_LEVEL_SCENE_1+backgroundIndex;	
						StartCoroutine (setState (NewGameSceneState.MOVE_OUT, startSceneTimeStamp));
					}else{
						sceneLock.animation.Play("Lock_shake");
					}
				}
				else{
					if(backgroundIndex<=GameData.unlockTimeScene){
						currentActivity.Call("internalHideFeatureView");		
						GameLevel.newLevel = GameLevel.GAME_LEVEL_SCENE_1+backgroundIndex;	
						StartCoroutine (setState (NewGameSceneState.MOVE_OUT, startSceneTimeStamp));
					}else{
						sceneLock.animation.Play("Lock_shake");
					}
				}
				return true;
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// backgroundIndex is reset to 0 before changePlayScene and the background texture read it, and
	/// the stamp is bumped before the coroutines capture it.
	/// </summary>
	private void Start () {
		
		GameLevel.isTutorial = false;
		startSceneTimeStamp++;
		touchFingerMoved = false;
		backgroundIndex = 0;
		changePlayScene();
		background_front.guiTexture.texture = TT_Background[backgroundIndex];
		
		CT_audio = gameObject.GetComponent<AudioControler>();
		CT_audio.playBackground();
		StartCoroutine (setState (NewGameSceneState.MOVE_IN, startSceneTimeStamp));
		StartCoroutine(fingerMoveDelay(startSceneTimeStamp));


	}
		
		
	private void OnApplicationPause(bool pause) {
		if(currentActivity!=null){
			currentActivity.Call("internalHideFeatureIconView");    
		}
	}
	
	/// <summary>
	/// Starts the looping finger hint unless the scene was reloaded in the meantime; hideFinger
	/// stops it on the first touch.
	/// </summary>
	private IEnumerator fingerMoveDelay(float timeStamp){
		yield return new WaitForSeconds(FINGER_MOVE_DELAY_TIME);
		if (timeStamp==startSceneTimeStamp) {
			image_finger.animation.wrapMode = WrapMode.Loop;
			image_finger.animation.Play("FingerMoveleft");
		}
	}
	
	// Update is called once per frame
	private void Update () {
		switch (state) {
		case NewGameSceneState.WAIT:
			break;
		case NewGameSceneState.MOVE_IN:
			break;
		case NewGameSceneState.DISPLAY:
			// Escape acts like Back but without the button's pressed look and sound.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				GameLevel.newLevel = GameLevel.GAME_LEVEL_START;
				currentActivity.Call("internalHideFeatureView");		
				StartCoroutine (setState (GUI_NewGameScene.NewGameSceneState.MOVE_OUT, startSceneTimeStamp));
			}

			if (Input.touchCount > 0) {
				hideFinger ();
				Touch touch = Input.touches [0];
				// A touch on Back or OK keeps the swipe from running; both buttons still see it.
				bool isOnButton = buttonBehaviour (touch, BT_Back, ref backPressed, backPress, backNormal, backClick);
				isOnButton |= buttonBehaviour (touch, BT_OK, ref startPressed, startPress, startNormal, startClick);					
				
				if (!isOnButton) {
					touchMove (touch);
				}
			}
			break;
		case NewGameSceneState.MOVE_OUT:
			break;
		}
	}
	
	private void hideFinger(){
		if(image_finger.active){
			image_finger.animation.Stop();
			image_finger.active = false;
		}
	}
	
	/// <summary>
	/// Returns true whenever the touch is inside the button, whatever its phase, so Update keeps
	/// that touch from also swiping. A Began or Moved touch inside presses the button once, and an
	/// Ended touch inside after a press clicks it. A touch that drifts out while pressed restores
	/// the normal look and returns false, so the swipe takes over.
	/// </summary>
	private bool buttonBehaviour (Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click) {		
		if (inArea (touch, button)) {
			switch(touch.phase) {
				case TouchPhase.Began:
					if(!pressedFlag){
						pressedFlag = true;
                        press();
					}
                    break;
                case TouchPhase.Moved:
                    if(!pressedFlag){
						pressedFlag = true;
						press();
                    }
                    break;			
                case TouchPhase.Ended:
                    if(pressedFlag){
						pressedFlag = false;
						click();

                    }
                    break;                  
			}
            return true;
		}
		if (pressedFlag){
			pressedFlag = false;
			normal();
			return false;
		}
		return false;
    }

    /// <summary>
    /// Dragging right shows the previous stage behind and dragging left the next, while the front
    /// fades with alpha = 0.5 - distance/Screen.width. On an 800-pixel screen a 100-pixel drag
    /// gives 0.375. Once alpha falls below 0.2, which is more than 240 pixels there (0.3 of the
    /// width), the change commits mid-drag and the drag stops counting. The method always returns
    /// false.
    /// </summary>
    private bool touchMove (Touch touch) {
		switch(touch.phase) {
		case TouchPhase.Began:
			startPosition = touch.position.x;
			touchFingerMoved = true;
			break;			
		case TouchPhase.Moved:
			if (touchFingerMoved) {					
				float endPosition = touch.position.x;
				float distane = Mathf.Abs(endPosition-startPosition);
				float alpha = 0.5f-distane/Screen.width;
				if(endPosition>startPosition){
					nextIndex = GameLevel.getSceneIndex(backgroundIndex-1);
					background_back.guiTexture.texture = TT_Background[nextIndex];
					background_front.guiTexture.color = new Color(background_front.guiTexture.color.r,background_front.guiTexture.color.g,background_front.guiTexture.color.b,alpha);
					if(alpha<0.2f){
						touchFingerMoved = false;
						background_front.guiTexture.texture = TT_Background[nextIndex];
						background_front.guiTexture.color = new Color(background_front.guiTexture.color.r,background_front.guiTexture.color.g,background_front.guiTexture.color.b,1);
						backgroundIndex = nextIndex;
						changePlayScene();
					}
				}else{
					nextIndex = GameLevel.getSceneIndex(backgroundIndex+1);
					background_back.guiTexture.texture = TT_Background[nextIndex];
					background_front.guiTexture.color = new Color(background_front.guiTexture.color.r,background_front.guiTexture.color.g,background_front.guiTexture.color.b,alpha);
					if(alpha<0.2f){
						touchFingerMoved = false;
						background_front.guiTexture.texture = TT_Background[nextIndex];
						background_front.guiTexture.color = new Color(background_front.guiTexture.color.r,background_front.guiTexture.color.g,background_front.guiTexture.color.b,1);
						backgroundIndex = nextIndex;
						changePlayScene();
					}
				}				
					
			}		
			break;
		// Reached only if the drag never committed while moving; the front returns to full opacity
		// on whichever index results.
		case TouchPhase.Ended:
			if (touchFingerMoved) {
				touchFingerMoved = false;
				float endPosition = touch.position.x;
				float distane = Mathf.Abs (endPosition - startPosition);
				// As while dragging, a release to the left picks the next stage and to the right
				// the previous one.
				if (endPosition < startPosition) {
						nextIndex = GameLevel.getSceneIndex (backgroundIndex + 1);
				} else {
						nextIndex = GameLevel.getSceneIndex (backgroundIndex - 1);
				}

				// The index changes only past half the screen width of travel.
				if (distane/Screen.width>0.5f)
					backgroundIndex = nextIndex;

				background_front.guiTexture.texture = TT_Background [backgroundIndex];

				background_front.guiTexture.color = new Color (background_front.guiTexture.color.r, background_front.guiTexture.color.g, background_front.guiTexture.color.b, 1);
				changePlayScene();
			}			
			break;	
		}
		return false;
    }


    private bool inArea (Touch touch, GameObject mArea) {
		if (touch.position.x > mArea.guiTexture.GetScreenRect().xMin 
		    && touch.position.x < mArea.guiTexture.GetScreenRect().xMax 
		    && touch.position.y > mArea.guiTexture.GetScreenRect().yMin 
		    && touch.position.y < mArea.guiTexture.GetScreenRect().yMax) {
			return true;
		}
		return false;  
	}
	
	/// <summary>
	/// Runs synchronously up to its first yield, so when started with no delay the new state is set
	/// before StartCoroutine returns. The change is dropped if timeStamp no longer matches, and
	/// entering MOVE_IN or MOVE_OUT starts that transition.
	/// </summary>
	public IEnumerator setState (NewGameSceneState newState,float timeStamp) {
		float timeDelay = 0.0f;
		bool timeDelayFlag = false;
		switch (state) {
		case NewGameSceneState.FIRST_IN_GUI:
			break;
		case NewGameSceneState.WAIT:			
			break;
		case NewGameSceneState.MOVE_IN:	
			break;
		case NewGameSceneState.DISPLAY:			
			break;
		case NewGameSceneState.MOVE_OUT:
			break;
		}
		if (timeDelayFlag) {
			yield return new WaitForSeconds(timeDelay);
		}
		if (timeStamp==startSceneTimeStamp) {
			state = newState;	
			switch (state) {
			case NewGameSceneState.WAIT:
				break;
			case NewGameSceneState.MOVE_IN:
				sceneMoveIn ();
				break;
			case NewGameSceneState.DISPLAY:
				
				break;
			case NewGameSceneState.MOVE_OUT:
				sceneMoveOut ();
				break;
			}
		}
	}
	
	/// <summary>
	/// Clears both pressed flags so the screen starts with neither button held.
	/// </summary>
	private void sceneMoveIn () {
		startPressed = false;
		backPressed = false;
		
		titles.animation.Play("titles_move_in");
		
		StartCoroutine (sceneMoveInDelay(startSceneTimeStamp));
	}
	
	/// <summary>
	/// Switches to DISPLAY as soon as it runs, before its wait, so input opens while the titles are
	/// still moving in.
	/// </summary>
	private IEnumerator sceneMoveInDelay(float timeStamp){		

		if (timeStamp==startSceneTimeStamp) {
			StartCoroutine (setState (NewGameSceneState.DISPLAY, startSceneTimeStamp));
		}
		
		yield return new WaitForSeconds(MOVE_IN_DURYING_TIME);
	}
	
	private void sceneMoveOut () {

		titles.animation.Play("titles_move_out");
		
		StartCoroutine (sceneMoveOutDelay(startSceneTimeStamp));
	}
	
	private IEnumerator sceneMoveOutDelay(float timeStamp){
		yield return new WaitForSeconds(MOVE_OUT_DURYING_TIME);
		if (timeStamp==startSceneTimeStamp) {
			StartCoroutine(setState (NewGameSceneState.WAIT, startSceneTimeStamp));
			changeScene ();
		}		
	}
	
	/// <summary>
	/// Commits the target chosen by the exit path and loads it.
	/// </summary>
	private void changeScene () {
		GameLevel.level = GameLevel.newLevel;	
		Application.LoadLevel (GameLevel.level);
	}
	
	/***********************************************************
	*            Change Scene while Scrolling
	***********************************************************
	*/
	
	private void changePlayScene(){		
		// Refreshes every widget tied to backgroundIndex, on start and after each committed page
		// change; career mode shows the exp bar and other modes show the unlock text.
		showLock();
		if(GameMode.getMode()==GameMode.MODE_CAREER){
			showExpBar();
		}else{
			showText();
		}
		setSceneIndex();
		sceneName.guiTexture.texture = TT_Scene_name[backgroundIndex];
	}
	
	private void setSceneIndex(){
		title_number.guiTexture.texture = TT_Title_Number[backgroundIndex];	
	}
	
     
	/// <summary>
	/// The bar belongs only to the newest unlocked stage. It slides in when that stage is shown and
	/// out when the player leaves it, and isExpBarShowed keeps either animation from replaying.
	/// With three or more unlocked stages the bar object is deactivated.
	/// </summary>
	private void showExpBar(){
		if(GameData.unlockedCareerScene>=3){
			exp_bar.active = false;
		}
		
		lockText.guiText.text = string.Empty;
		setSceneIndex();
		if(backgroundIndex!=GameData.unlockedCareerScene&&isExpBarShowed){
			isExpBarShowed = false;
			exp_bar.animation.Play("exp_bar_move_out");
		}else if(!isExpBarShowed&&backgroundIndex==GameData.unlockedCareerScene){
			isExpBarShowed = true;
			// Fill width = score / total × 119 × screen scale, and the float cast keeps the
			// division from truncating. Example: 30 of 120 at scale 1 gives 0.25 × 119 = 29.75
			// pixels.
			exp_exp.guiTexture.pixelInset =  new Rect(0,0,((float)GameData.curUnlockScore)
			                                 /GameData.curUnlockScoreTotal*TOTAL_EXP_BAR_WIDTH
			                                 *GlobalDefine.SCREEN_SCALE_WIDTH,
			                                 exp_exp.guiTexture.pixelInset.height);
			exp_bar.animation.Play("exp_bar_move_in");
		}
	
	}
	
	/// <summary>
	/// Timed-mode counterpart of the exp bar: on the newest unlocked stage the label shows the
	/// score needed in thousands with ",000" appended, so 25000 becomes "25,000 to unlock next"; on
	/// other stages it is cleared.
	/// </summary>
	private void showText(){
		if(GameData.unlockTimeScene>=3){
			lockText.active = false;
		}
		
		if(backgroundIndex==GameData.unlockTimeScene){
			lockText.guiText.text = string.Empty+GameLevel.timeUnlockScore(backgroundIndex)/1000+",000 to unlock next";
		}else{
			lockText.guiText.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Stages above the unlocked index show the lock with its appear animation; all others hide it.
	/// </summary>
	private void showLock(){
		if(GameMode.getMode()==GameMode.MODE_CAREER){
			if(backgroundIndex>GameData.unlockedCareerScene){
				sceneLock.active = true;
				sceneLock.animation.Play("Lock_appear");
			}else{
				sceneLock.active = false;
			}
		}else{
			if(backgroundIndex>GameData.unlockTimeScene){
				sceneLock.active = true;
				sceneLock.animation.Play("Lock_appear");
			}else{
				sceneLock.active = false;
			}
		}
	}


}
