/*
 * Runs the start menu as a small state machine: after a delay set by the Android activity, the
 * Career, Challenge and Option buttons animate in, and touches are read only in DISPLAY. A tap
 * stores the chosen level in GameLevel.newLevel, animates the buttons out and loads that level.
 * Every state change goes through setState. Each delayed step carries the value of the static
 * startSceneTimeStamp it was scheduled under, and it is dropped if that value has since changed.
 */
using UnityEngine;
using System.Collections;

public class GUI_StartScene : MonoBehaviour {

    /// <summary>
    /// Seconds between starting the move-in or move-out clips and advancing to the next state; they
    /// are fixed values, not read from the clips.
    /// </summary>
    private const float MOVE_IN_DURYING_TIME = 1f;
    private const float MOVE_OUT_DURYING_TIME = 1f;
    private const float DURING_TIME_START_SCENE_MOVE_IN =  0f;
    private const float DURING_TIME_START_SCENE_MOVE_OUT = 0f;

    /// <summary>
    /// FIRST_IN_GUI is set by Start and held until featureViewOption's wait ends; the flow then
    /// runs MOVE_IN, DISPLAY, MOVE_OUT and finally WAIT just before the next level loads.
    /// </summary>
    public enum StartSceneState
    {
        WAIT = 0,
        FIRST_IN_GUI,
        MOVE_IN,
        DISPLAY,
        MOVE_OUT,
    }

    public GameObject ImageTitle;
	public GameObject ImageBoundary;
	public GameObject BT_Career;
	public GameObject BT_Challenge;
	public GameObject BT_Option;
	public GameObject BT_Rate;
    public GameObject BT_List;
    public GameObject BT_Help;

    private AudioControler CT_audio;

    /// <summary>
    /// Handles to the Android activity, fetched in Awake; every native call in this class goes
    /// through currentActivity.
    /// </summary>
    private AndroidJavaClass jc;
    private AndroidJavaObject currentActivity;

    /// <summary>
    /// Static, so it keeps counting across reloads of this scene; Start raises it on each load
    /// (first load 0 to 1), and delayed coroutines compare their captured copy with it before
    /// acting.
    /// </summary>
    private static int startSceneTimeStamp = 0;
    private StartSceneState state;
    public StartSceneState tmpState;

	// Use this for initialization
	void Awake () {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        GameData.init ();
        StartCoroutine(featureViewOption());
    }

#region Show feature view option
    IEnumerator featureViewOption() {
        // The native value is treated as milliseconds subtracted from 5000: a value of 3000 gives
        // (5000 - 3000) / 1000 = 2 seconds of waiting, and 6000 gives -1, which the next line
        // clamps to 0.
        float tmpLeftTime = (5000f - currentActivity.Call<float>("internalGetLeftTime")) / 1000f;
        yield return new WaitForSeconds(tmpLeftTime > 0 ? tmpLeftTime : 0);
        if (currentActivity != null)
        {
            // Reads startSceneTimeStamp after the wait, by which point Start has raised it, so the
            // MOVE_IN request matches the current stamp and applies.
            StartCoroutine(setState(StartSceneState.MOVE_IN, startSceneTimeStamp));
            currentActivity.Call("internalDisableFeatureScreen");
            currentActivity.Call("internalHideFakeLoading");
            currentActivity.Call("internalShowFeatureIconView");
        }
    }
#endregion

    /// <summary>
    /// True only when the touch lies strictly inside the button's GUITexture screen rectangle; a
    /// touch exactly on an edge counts as outside.
    /// </summary>
    bool inArea(Touch touch, GameObject mArea)
    {
        return touch.position.x > mArea.guiTexture.GetScreenRect().xMin && touch.position.x < mArea.guiTexture.GetScreenRect().xMax &&
            touch.position.y > mArea.guiTexture.GetScreenRect().yMin && touch.position.y < mArea.guiTexture.GetScreenRect().yMax; 
    }

    /// <summary>
    /// Coroutine that applies newState only if timeStamp still equals startSceneTimeStamp. With no
    /// delay it runs to completion inside StartCoroutine, so callers see state changed as soon as
    /// the call returns; entering MOVE_IN or MOVE_OUT also starts the matching animations.
    /// </summary>
    public IEnumerator setState(StartSceneState newState, float timeStamp) {

        bool timeDelayFlag = false;
        float timeDelay = 0f;

        switch (state)
        {

            case StartSceneState.FIRST_IN_GUI:
                break;

            case StartSceneState.WAIT:
                break;

            case StartSceneState.MOVE_IN:
                break;

            case StartSceneState.DISPLAY:
                break;

            case StartSceneState.MOVE_OUT:
                break;

            default:
                break;

        }

        if (timeDelayFlag)
        {
            yield return new WaitForSeconds(timeDelay);
        }

        if (timeStamp == startSceneTimeStamp)
        {
            state = newState;

            switch (state)
            {

                case StartSceneState.WAIT:
                    yield break;

                case StartSceneState.MOVE_IN:
                    sceneMoveIn();
                    yield break;

                case StartSceneState.DISPLAY:
                    yield break;

                case StartSceneState.MOVE_OUT:
                    sceneMoveOut();
                    break;

                default:
                    yield break;

            }
        }

    }

    void sceneMoveIn() {
        // The pressed flags are static and outlive the scene, so they are cleared here; a flag
        // left true from an earlier visit would make the first touch in that area skip the press
        // step.
        CareerPressed = false;
        ChallengePressed = false;
        optionPressed = false;
        ratePressed = false;
        listPressed = false;
        helpPressed = false;

        // Only these three buttons animate; Rate, List and Help stay where they are.
        BT_Career.animation.Play("CareerMoveIn");
        BT_Challenge.animation.Play("ChallengeMoveIn");
        BT_Option.animation.Play("optionMoveIn");
        StopCoroutine("sceneMoveInDelay");
        // The delay coroutine captures the current stamp and moves to DISPLAY only if the stamp is
        // unchanged one MOVE_IN_DURYING_TIME later.
        StartCoroutine(sceneMoveInDelay(startSceneTimeStamp));
    }

    IEnumerator sceneMoveInDelay(float timeStamp) {

        yield return new WaitForSeconds(MOVE_IN_DURYING_TIME);

        if (timeStamp == startSceneTimeStamp)
        {
            StartCoroutine(setState(StartSceneState.DISPLAY, startSceneTimeStamp));
        }

    }

    void sceneMoveOut() {
        BT_Career.animation.Play("CareerMoveOut");
        BT_Challenge.animation.Play("ChallengeMoveOut");
        BT_Option.animation.Play("optionMoveOut");
        // After MOVE_OUT_DURYING_TIME the delay coroutine sets WAIT and then loads the level;
        // because setState applies at once, input is already off when the load starts.
        StartCoroutine(sceneMoveOutDelay(startSceneTimeStamp));
    }

    IEnumerator sceneMoveOutDelay(float timeStamp) {
        yield return new WaitForSeconds(MOVE_OUT_DURYING_TIME);
        
        if (timeStamp == startSceneTimeStamp)
        {
            StartCoroutine(setState(StartSceneState.WAIT, startSceneTimeStamp));
            changeScene();
        }

    }

    void changeScene() {
        // Copies the level chosen by the last button tap into GameLevel.level before loading it,
        // so GameLevel.level names the loaded level.
        GameLevel.level = GameLevel.newLevel;
        Application.LoadLevel(GameLevel.level);
    }

    void Start()
    {
        // WaitForSeconds uses scaled time, so this keeps the menu's delays in real seconds even if
        // a previous scene changed timeScale.
        Time.timeScale = 1f;
        GameData.init();
        print("Game Type: " + GameData.newMethod);

        startSceneTimeStamp++;
        state = StartSceneState.FIRST_IN_GUI;
        // The AudioControler must be on this GameObject; every press, normal and click handler
        // calls it without a null check.
        CT_audio = gameObject.GetComponent<AudioControler>();
        CT_audio.playBackground();
    }

    void Update()
    {
        switch (state)
        {

            case StartSceneState.FIRST_IN_GUI:
                break;

            case StartSceneState.WAIT:
                break;

            case StartSceneState.MOVE_IN:
                break;

            case StartSceneState.DISPLAY:
                // Escape quits at once; because of the else, touches are ignored in a frame where
                // Escape goes down.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }
                else if (Input.touchCount > 0)
                {
                    // Only the first touch is tracked, and it is offered to every button in turn,
                    // each keeping its own pressed flag.
                    Touch touch = Input.touches[0];
                    buttonBehaviour(touch, BT_Career, ref CareerPressed, new PressMethod(CareerPress), new NormalMethod(CareerNormal), new ClickMethod(CareerClick));
                    buttonBehaviour(touch, BT_Challenge, ref ChallengePressed, new PressMethod(ChallengePress), new NormalMethod(ChallengeNormal), new ClickMethod(ChallengeClick));
                    buttonBehaviour(touch, BT_Option, ref optionPressed, new PressMethod(optionPress), new NormalMethod(optionNormal), new ClickMethod(optionClick));
                    buttonBehaviour(touch, BT_Rate, ref ratePressed, new PressMethod(ratePress), new NormalMethod(rateNormal), new ClickMethod(rateClick));
                    buttonBehaviour(touch, BT_List, ref listPressed, new PressMethod(listPress), new NormalMethod(listNormal), new ClickMethod(listClick));
                    buttonBehaviour(touch, BT_Help, ref helpPressed, new PressMethod(helpPress), new NormalMethod(helpNormal), new ClickMethod(helpClick));
                }
                break;

            case StartSceneState.MOVE_OUT:
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Handler shapes for buttonBehaviour; their bool results report whether anything was played,
    /// and buttonBehaviour ignores them.
    /// </summary>
    private delegate bool PressMethod();
    private delegate bool NormalMethod();
    private delegate bool ClickMethod();

    /// <summary>
    /// Static per-button pressed flags, passed by ref into buttonBehaviour; they persist across
    /// scene loads until sceneMoveIn resets them.
    /// </summary>
    static bool CareerPressed = false;
    static bool ChallengePressed = false;
    static bool optionPressed = false;
    static bool ratePressed = false;
    static bool listPressed = false;
    static bool helpPressed = false;

    /// <summary>
    /// Skips the sound and clip while CareerPress is already playing, so a quick re-press does not
    /// restart it; the Challenge and option press handlers follow the same rule.
    /// </summary>
    bool CareerPress() {
        if (!BT_Career.animation.IsPlaying("CareerPress"))
        {
            CT_audio.playButtonPressed();
            BT_Career.animation.Play("CareerPress");
            return true;
        }
        return false;
    }

    bool ChallengePress() {
        if (!BT_Challenge.animation.IsPlaying("ChallengePress"))
        {
            CT_audio.playButtonPressed();
            BT_Challenge.animation.Play("ChallengePress");
            return true;
        }
        return false;
    }

    bool optionPress() {
        if (!BT_Option.animation.IsPlaying("optionPress"))
        {
            CT_audio.playButtonPressed();
            BT_Option.animation.Play("optionPress");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Rate, List and Help have no press clips; pressing deactivates the button's GameObject and
    /// the matching normal and click handlers reactivate it, with the active check keeping the
    /// sound from repeating.
    /// </summary>
    bool ratePress() {
        if (BT_Rate.active)
        {
            CT_audio.playButtonPressed();
            BT_Rate.active = false;
            return true;
        }

        return false;
    }

    bool listPress() {
        if (BT_List.active)
        {
            CT_audio.playButtonPressed();
            BT_List.active = false;
            return true;
        }
        return false;
    }

    bool helpPress() {
        if (BT_Help.active)
        {
            CT_audio.playButtonPressed();
            BT_Help.active = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Releases the button without acting: plays the CareerClick clip and unpressed sound unless
    /// that clip is already playing.
    /// </summary>
    bool CareerNormal() {
        if (!BT_Career.animation.IsPlaying("CareerClick"))
        {
            CT_audio.playButtonUnpressed();
            BT_Career.animation.Play("CareerClick");
            return true;
        }
        return false;
    }

    bool ChallengeNormal() {
        if (!BT_Challenge.animation.IsPlaying("ChallengeClick"))
        {
            CT_audio.playButtonUnpressed();
            BT_Challenge.animation.Play("ChallengeClick");
            return true;
        }
        return false;
    }

    bool optionNormal() {
        if (!BT_Option.animation.IsPlaying("optionClick"))
        {
            CT_audio.playButtonUnpressed();
            BT_Option.animation.Play("optionClick");
            return true;
        }
        return false;
    }

    bool rateNormal() {
        if (!BT_Rate.active)
        {
            CT_audio.playButtonUnpressed();
            BT_Rate.active = true;
            return true;
        }
        return false;
    }

    bool listNormal() {
        if (!BT_List.active)
        {
            CT_audio.playButtonUnpressed();
            BT_List.active = true;
            return true;
        }
        return false;
    }

    bool helpNormal()
    {
        if (!BT_Help.active)
        {
            CT_audio.playButtonUnpressed();
            BT_Help.active = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts a new career game; if the CareerClick clip is still playing it returns false and does
    /// nothing, and since buttonBehaviour has already cleared the flag, that release is not
    /// retried.
    /// </summary>
    bool CareerClick() {
        if (!BT_Career.animation.IsPlaying("CareerClick"))
        {
            CT_audio.playButtonUnpressed();
            BT_Career.animation.Play("CareerClick");
            // newLevel must be set here because changeScene reads it only after the move-out
            // delay.
            GameLevel.newLevel = GameLevel.GAME_LEVEL_NEW_GAME;
            GameMode.setMode(GameMode.MODE_CAREER);
            currentActivity.Call("internalHideFeatureIconView");
            StartCoroutine(setState(StartSceneState.MOVE_OUT, startSceneTimeStamp));
            return true;
        }
        return false;
    }

    bool ChallengeClick() {
        if (!BT_Challenge.animation.IsPlaying("ChallengeClick"))
        {
            CT_audio.playButtonUnpressed();
            BT_Challenge.animation.Play("ChallengeClick");
            GameLevel.newLevel = GameLevel.GAME_LEVEL_NEW_GAME;
            GameMode.setMode (GameMode.MODE_CHALLENGE);
            currentActivity.Call("internalHideFeatureIconView");
            StartCoroutine(setState(StartSceneState.MOVE_OUT, startSceneTimeStamp));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the options level; unlike Career and Challenge it leaves GameMode unchanged.
    /// </summary>
    bool optionClick() {
        if (!BT_Option.animation.IsPlaying("optionClick"))
        {
            CT_audio.playButtonUnpressed();
            BT_Option.animation.Play("optionClick");
            GameLevel.newLevel = GameLevel.GAME_LEVEL_OPTION;
            currentActivity.Call("internalHideFeatureIconView");
            StartCoroutine(setState(StartSceneState.MOVE_OUT, startSceneTimeStamp));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Rating does not leave the menu: it restores the button and calls the activity, and state
    /// stays DISPLAY.
    /// </summary>
    bool rateClick() {
        if (!BT_Rate.active)
        {
            CT_audio.playButtonUnpressed();
            BT_Rate.active = true;
            currentActivity.Call("internalDirectToMarket");
            return true;
        }
        return false;
    }

    bool listClick()
    {
        if (!BT_List.active)
        {
            CT_audio.playButtonUnpressed();
            BT_List.active = true;
            GameLevel.newLevel = GameLevel.GAME_LEVEL_LIST;
            currentActivity.Call("internalHideFeatureIconView");
            StartCoroutine(setState(StartSceneState.MOVE_OUT, startSceneTimeStamp));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Starts the tutorial: loads the first play scene (level 4) in career mode with the
    /// first-start and tutorial flags set.
    /// </summary>
    bool helpClick()
    {
        if (!BT_Help.active)
        {
            CT_audio.playButtonUnpressed();
            BT_Help.active = true;
            GameLevel.newLevel = GameLevel.GAME_LEVEL_SCENE_1;
            GameMode.setMode(GameMode.MODE_CAREER);
            GameData.isFirstStartGame = true;
            GameLevel.isTutorial = true;
            currentActivity.Call("internalHideFeatureIconView");
            StartCoroutine(setState(StartSceneState.MOVE_OUT, startSceneTimeStamp));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Per-frame touch logic for one button. Began or Moved inside the area presses it once, Ended
    /// inside clicks it only if it was pressed, and leaving the area while pressed calls normal
    /// instead of click. Touching Career, sliding off and lifting gives press then normal, with no
    /// level change. Stationary and Canceled inside the area change nothing.
    /// </summary>
    void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click)
    {
        if(inArea(touch, button))
        {
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press();
                    }
                    break;
                case TouchPhase.Moved:
                    if (!pressedFlag)
                    {
                        pressedFlag = true;
                        press();
                    }
                    break;
                case TouchPhase.Ended:
                    if (pressedFlag)
                    {
                        pressedFlag = false;
                        click();
                    }
                    break;
            }

        }
        else
        {
            if (pressedFlag)
            {
                pressedFlag = false;
                normal();
            }
        }
    }
}
