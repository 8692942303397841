/*
 * Shows the career-mode experience bar on the result screen. show() works out whether this round
 * pushed the level's total past its unlock score. When the current scene is the newest unlocked
 * career scene, it unlocks and saves the next scene. It then sets whether the next button is
 * usable and starts the bar growing from the pre-round total to the new total. Update widens the
 * bar over about a second. In challenge mode, show() only touches the next button and returns.
 */
using UnityEngine;

public class UIResult_ProcessBar : MonoBehaviour {
	
	#region SerializeField
	public MyButton nextButton;
	
	public GUITexture exp_label;
	
	public GUITexture processBar_back;
	public GUITexture processBar;
	
	public GUITexture num_back;
	public GUITexture num_slash;
	public NumberTexture num_current;
	public NumberTexture num_unlock;
	
	public UserScore userScore;
	
	public GUIText unlockText;
	#endregion
	
	/// <summary>
	/// The full width is read once, because later shows change pixelInset.width and a second read
	/// would return the shrunk width.
	/// </summary>
	private float processBarOriginWidth;		// processBar贴图原始宽度
	/// <summary>
	/// Becomes true after the full width has been captured.
	/// </summary>
	private bool isFirstShow;
	
	private float fromWidth;
	private float toWidth;
	private float cacheWidth;
	private bool isShow;
	private float timeAnimation;
	
	void Start () {
	}
	
	/// <summary>
	/// 每帧调用
	/// </summary>
	void Update ()
	{
		if (isShow && cacheWidth != toWidth && timeAnimation < 1.2f)
		{
			cacheWidth = Mathf.Lerp( fromWidth, toWidth, timeAnimation );
			processBar.pixelInset = new Rect( processBar.pixelInset.x, processBar.pixelInset.y, cacheWidth, processBar.pixelInset.height );
			timeAnimation += Time.deltaTime;
		}
	}
	
	public void show()
	{
		// Challenge mode shows no bar, so nothing below runs.
		if (GameMode.getMode() == (int) GameMode.MODE.CHALLENGE)
		{
			if (LevelManager.getCurrentLevel().getIsUnLock())
			{
				nextButton.setEnable(false);
			}
			return ;
		}
		
		if (!isFirstShow)
		{
			processBarOriginWidth = processBar.pixelInset.width;
			isFirstShow = true;
		}
		
		bool passedBeforeRound = false;
		
		bool passedNow = false;
		
		// The total already includes this round, so curScore - roundScore is the total before it.
		int curScore = LevelManager.getCurrentLevel().getTotalScore(GameMode.getMode());
		int unlockScore = LevelManager.getCurrentLevel().getUnlockScore();
		int roundScore = userScore.getRoundScore();
		

        #region do some work,indicate that unlock scene
		unlockText.enabled = true;
		unlockText.text = string.Empty;
		// A round counts toward unlocking only on the newest unlocked career scene; replaying
		// older scenes saves nothing here.
		if (GameLevel.getSceneIndex(GameLevel.level) == GameData.unlockedCareerScene)
		{
			// Unlocks only in the round that crosses the threshold: the total now exceeds it, and
			// before this round it did not.
			if (curScore > unlockScore && curScore - roundScore <= unlockScore)
			{
				unlockText.text = "Next scene unlocked!";
				GameData.setUnlockedScene(GameData.unlockedCareerScene+1);
				
				GameData.setCurUnlockScore(0);
				// The next threshold is read from SceneData using the newly raised unlocked index.
				GameData.setCurUnlockScoreTotal( SceneData.UnlockScoreInScene[GameData.unlockedCareerScene] );
				GameData.saveUnlockScene();
				GameData.saveCurUnlockScore();
				GameData.saveCurUnlockScoreTotal();
				GameData.saveData();
			}
			else
			{
				unlockText.text = "Gain Exp to unlock next scene";
				GameData.setCurUnlockScore(curScore);
				GameData.saveCurUnlockScore();
				GameData.saveData();
			}
		}
		#endregion
		
		// Uses the same strict comparison as the unlock test, so landing exactly on unlockScore
		// does not count as passed.
		if (curScore - roundScore > unlockScore)
		{
			passedBeforeRound = true;
		}
		
		if (curScore > unlockScore)
		{
			passedNow = true;
		}
		
		if (passedBeforeRound || passedNow)
		{
			nextButton.setEnable(true);
		}
		else
		{
			nextButton.setEnable(false);
		}
		
		if (passedBeforeRound)
		{
			// When the level was already passed before this round, or on the final level, the bar
			// stays hidden.
			return ;
		}
		
		if (LevelManager.isCurrentFinnalLevel())
		{
			return ;
		}
		
		isShow = true;
		timeAnimation = 0;
	
		// For example, unlock 10000, before 9000, now 11000, full width 200: the bar grows from
		// 180 to 200, clamped at full.
		fromWidth = Mathf.Clamp01( (float)(curScore-roundScore)/unlockScore ) * processBarOriginWidth;
		toWidth = Mathf.Clamp01( (float)curScore/unlockScore ) * processBarOriginWidth;
		cacheWidth = fromWidth;

		// The bar starts at the old width; Update lerps to toWidth, reaching it at t = 1 and
		// stopping by 1.2 seconds at the latest.
		processBar.pixelInset = new Rect( processBar.pixelInset.x, processBar.pixelInset.y, fromWidth, processBar.pixelInset.height );

		exp_label.enabled = true;
		processBar_back.enabled = true;
		processBar.enabled = true;
		num_back.enabled = true;
		num_slash.enabled = true;

		num_current.show(curScore);
		num_unlock.show(unlockScore);
		
	}
	
	public void hide()
	{
		isShow = false;
		exp_label.enabled = false;
		processBar_back.enabled = false;
		processBar.enabled = false;
		num_back.enabled = false;
		num_slash.enabled = false;
		// Also hides unlockText, which show() enables.
		unlockText.enabled = false;
		
		num_current.hide();
		num_unlock.hide();
	}
	
}
