/*
 * Runs the end-of-round screen. show() turns on the buttons and the statistics panel, plus the
 * experience bar in career mode. In time-attack mode it decides the next-scene unlock itself, then
 * sets whether the next button is usable, and starts a count-up of the round score. Update
 * forwards button clicks to uiController and sends Facebook shares through the Android activity.
 * It also animates the score toward the round total.
 */
using UnityEngine;

public class UIResult : MonoBehaviour {
	
	
	#region SerializeField
	public MyButton nextButton;
	public MyButton retryButton;
	public MyButton exitButton;
	public MyButton facebookButton;
	

	public NumberTexture scoreNum;
	public GameObject objectDing;
	public GameObject objectScoreBack;
	public GameObject objectProcessBar;
	public GameObject objectTongji;

	public UIController uiController;
	public UserScore userScore;
	public GUIText unlockText;
	#endregion
	
	private bool isShow;
	private int scoreCache;			// 当前分数缓存(从0开始自增)
	private int toScore;			// 当前玩家分数
	private float timeAnimation;	// 动画播放计时
	
	// facebook
	private AndroidJavaClass jc;
	private AndroidJavaObject currentActivity;


	void Awake()
	{
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The activity is fetched once here and is reused by every Facebook share click.
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	void Start () {
	}
	
	/// <summary>
	/// 每帧调用
	/// </summary>
	void Update ()
	{
		
		if (nextButton.isClick)
		{
			nextButton.isClick = false;
			uiController.next();
		}
		
		if (retryButton.isClick)
		{
			retryButton.isClick = false;
			uiController.retry_resultUi();
		}
		
		if (exitButton.isClick)
		{
			exitButton.isClick = false;
			uiController.exit();
		}
		
		if (facebookButton.isClick)
		{
			facebookButton.isClick = false;
			string modeName = GameMode.getMode() == (int) GameMode.MODE.CAREER ? "Career" : "Time Attack";
			// Calls the Java method internalShareFacebook on the activity, passing the mode name
			// and the round score.
			currentActivity.Call( "internalShareFacebook",  modeName, userScore.getRoundScore() );
		}
		
		// 播放分数动画
		if (isShow && toScore != scoreCache && timeAnimation < 1.2f)
		{
			// Lerp clamps t to 0..1, so after one second scoreCache equals toScore and the loop
			// stops; for example, toScore 5000 at t 0.5 shows 2500. The sound plays on every
			// growing frame.
			scoreCache = (int) Mathf.Lerp( 0, toScore, timeAnimation );
			scoreNum.show(scoreCache);
			timeAnimation += Time.deltaTime;
			AudioController.playSound(AUDIO_NAME.NumGrow);
		}
	}
	
	/// <summary>
	/// 显示
	/// </summary>
	public void show()
	{
		enabled = true;
		
		nextButton.show();
		retryButton.show();
		exitButton.show();
		facebookButton.show();
		
		objectDing.guiTexture.enabled = true;
		objectScoreBack.guiTexture.enabled = true;

		objectTongji.GetComponent<UIResult_Tongji>().show();
		if (GameMode.getMode() == (int)GameMode.MODE.CAREER)
		{
			objectProcessBar.GetComponent<UIResult_ProcessBar>().show();
			unlockText.text = string.Empty;
		}
		else
		{
			// The round must be strictly greater than the level's time-attack threshold to unlock
			// the scene after this one.
			if (userScore.getRoundScore() > LevelManager.getCurrentLevel().unlockScoreInTime)
			{
				// This runs before the next-button check below, which compares against
				// GameData.unlockTimeScene.
				GameData.setUnlockTimeScene(GameLevel.getSceneIndex(GameLevel.level + 1));
			}
			else
			{
				// The threshold is shown in thousands by integer division; for example, 15000
				// displays as "Score 15,000 to unlock next scene."
				unlockText.text = "Score " + LevelManager.getCurrentLevel().unlockScoreInTime/1000 + ",000 to unlock next scene. ";
			}
		}

		int currentSceneIndex = GameLevel.getSceneIndex(GameLevel.level);
		
		if (currentSceneIndex >= 3)
		{
			// From scene index 3 upward, the next button is deactivated outright rather than shown
			// disabled.
			nextButton.gameObject.active = false;
		}
		else
		{
			if (GameMode.getMode() == (int)GameMode.MODE.CAREER)
			{
				// Next is usable only when the current scene index is below the unlocked index for
				// the mode, meaning a later scene is open.
				if (currentSceneIndex < GameData.unlockedCareerScene)
				{
					nextButton.setEnable(true);
				}
				else
				{
					nextButton.setEnable(false);
				}
			}
			else
			{
				if (currentSceneIndex < GameData.unlockTimeScene)
				{
					nextButton.setEnable(true);
				}
				else
				{
					nextButton.setEnable(false);
				}
			}
		}

		toScore = userScore.getRoundScore();
		// Resets the count-up so every show animates from 0 to the new round score.
		timeAnimation = 0;
		scoreNum.show(0);
		scoreCache = 0;
		
		isShow = true;
	}
	
	/// <summary>
	/// 隐藏
	/// </summary>
	public void hide()
	{
		enabled = false;
		unlockText.text = string.Empty;
		nextButton.hide();
		retryButton.hide();
		exitButton.hide();
		facebookButton.hide();
		
		scoreNum.hide();
		objectDing.guiTexture.enabled = false;
		objectScoreBack.guiTexture.enabled = false;
		
		objectTongji.GetComponent<UIResult_Tongji>().hide();
		objectProcessBar.GetComponent<UIResult_ProcessBar>().hide();
				
		isShow = false;
	}
}
