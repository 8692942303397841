/*
 * Drives the in-play HUD: the score, the level's high score for the current mode, wind speed, and
 * a counter. The counter shows flicks as "done/total" in career mode and a countdown in challenge
 * mode. Update polls the pause and next-strike buttons and forwards clicks to uiController. It
 * also ticks the challenge countdown and switches PlayState to PLAY_RESULT when it reaches zero.
 * The component stays disabled from Awake until show(), so none of this per-frame work runs while
 * the HUD is hidden; hide() disables it again.
 */
using UnityEngine;

public class UIPlaying : MonoBehaviour {

	/// <summary>
	/// Countdown length in seconds, used both as the starting value and as the value restored by
	/// resetTimeCounter.
	/// </summary>
	private const int challengeTotalTime = 60;
	
	#region SerializeField
	public MyButton pauseButton;
	public MyButton nextStrikeButton;
	
	public GameObject counterBackground;
	public GameObject highBackground;
	public GameObject scoreBackground;
	public GameObject wind_Mph;
	public GameObject highLabel;
	public GameObject scoreLabel;
	
	public NumberTexture scoreNumber;
	public NumberTexture highNumber;
	public NumberTexture windNumber;
	public NumberTexture counterNumber;

	public UIController uiController;
	#endregion
	
	private int countFlick;
	private int flickTimes;

	private int totalScore;

	private int windPower;
	private bool isShowNextStrike;
	
	/// <summary>
	/// 挑战模式
	/// </summary>
	private int countTime = challengeTotalTime;
	/// <summary>
	/// Fractional remaining time; countTime is its rounded copy, so the counter is redrawn only
	/// when the whole-second value changes.
	/// </summary>
	private float countTimeFloat = challengeTotalTime;
	/// <summary>
	/// The countdown does not run until startCountTime is called.
	/// </summary>
	private bool isCountTimePause = true;
	
	
	/// <summary>
	/// 初始化
	/// </summary>
	private void Awake()
	{
		// Keeps Update, with its button polling and countdown, from running before show().
		enabled = false;
	}

	private void Start () {
		
	}
	
	/// <summary>
	/// 每帧调用
	/// </summary>
	private void Update ()
	{
	
		if (PlayState.getState() == PlayState.State.PLAY_FLICK && GameMode.getMode() == (int)GameMode.MODE.CHALLENGE)
		{
			// The end-of-time check runs only while the state is PLAY_FLICK, so time running out
			// in another state ends the round on the next flick state.
			if (countTime == 0)
			{
				PlayState.setState(PlayState.State.PLAY_RESULT);
				PlayState.setEffective(false);
			}
		}
		
		// Each isClick flag is cleared as it is read, so one click triggers exactly one handler
		// call.
		if (pauseButton.isClick)
		{
			pauseButton.isClick = false;
			uiController.pause();
		}

		if (nextStrikeButton.isClick)
		{
			nextStrikeButton.isClick = false;
			uiController.nextStrike();			
		}
		
		if (GameMode.getMode() == (int)GameMode.MODE.CHALLENGE
			&& !isCountTimePause && countTime > 0)
		{
			// Elapsed time is divided by GlobalDefine.TIME_SCALE, with 1 used when that is zero to
			// avoid dividing by zero; for example, TIME_SCALE 0.5 and deltaTime 0.01 removes 0.02
			// seconds.
			countTimeFloat -= Time.deltaTime / (GlobalDefine.TIME_SCALE != 0f ? GlobalDefine.TIME_SCALE : 1f);
			// For example, 59.4 seconds left rounds to 59, so the counter changes from 60 to 59
			// and countTime is updated.
			int roundedTime = Mathf.RoundToInt(countTimeFloat);
			if (countTime != roundedTime)
			{
				countTime = roundedTime;
				counterNumber.show(countTime);
			}
		}

	}

	#region public Func
	/// <summary>
	/// 显示
	/// </summary>
	public void show()
	{
		enabled = true;
		pauseButton.show();
		counterBackground.guiTexture.enabled = true;
		highBackground.guiTexture.enabled = true;
		scoreBackground.guiTexture.enabled = true;
		
		highLabel.guiTexture.enabled = true;
		scoreLabel.guiTexture.enabled = true;
		
		scoreNumber.show(totalScore);
		// The high score is looked up per mode on the current level each time the HUD is shown.
		highNumber.show(LevelManager.getCurrentLevel().getHighScore(GameMode.getMode()));
		showWind();

		if (GameMode.getMode() == (int)GameMode.MODE.CAREER)
		{
			// For example, countFlick 3 and flickTimes 10 show "3/10".
			counterNumber.show(countFlick.ToString() + "/" + flickTimes.ToString());
		}
		else
		{
			counterNumber.show(countTime);
		}

	}
	
	/// <summary>
	/// 隐藏
	/// </summary>
	public void hide()
	{
		enabled = false;
		pauseButton.hide();
		nextStrikeButton.hide();
		
		counterBackground.guiTexture.enabled = false;
		highBackground.guiTexture.enabled = false;
		scoreBackground.guiTexture.enabled = false;
		wind_Mph.guiTexture.enabled = false;
		
		highLabel.guiTexture.enabled = false;
		scoreLabel.guiTexture.enabled = false;
		scoreNumber.hide();
		highNumber.hide();
		windNumber.hide();
		counterNumber.hide();
		
		// Cleared so that showPause will not bring back the next-strike button until
		// showNextStrike(true) is called again.
		isShowNextStrike = false;
	}
	
	
	/// <summary>
	/// 显示暂停按钮
	/// </summary>
	/// <param name="isShow"></param>
	public void showPause(bool isShow)
	{
		
		if (isShow)
		{
			pauseButton.show();
			// The next-strike button follows the pause button only while showNextStrike has marked
			// it as shown.
			if (isShowNextStrike)
			{
				nextStrikeButton.show();
			}
		}
		else
		{
			pauseButton.hide();
			if (isShowNextStrike)
			{
				nextStrikeButton.hide();
			}
		}
	}
	
	public void showNextStrike(bool isShow)
	{
		if (isShow)
		{
			nextStrikeButton.show();
		}
		else
		{
			nextStrikeButton.hide();
		}
		isShowNextStrike = isShow;
	}
	
	public void setWindPower(float power)
	{
		// Stored in tenths and truncated: power 1.25 gives 12, and anything under 0.1 gives 0,
		// which hides the wind display.
		windPower = (int)(power * 10);
		showWind();
	}
	
	public void setCountFlick(int count)
	{
		countFlick = count;
		// Uses the current flickTimes, so setFlickTimes should run first or the total shown is
		// stale.
		counterNumber.show(countFlick.ToString() + "/" + flickTimes.ToString());
	}
	
	public void setFlickTimes(int times)
	{
		flickTimes = times;
	}
	
	public void setScore(int score)
	{
		totalScore = score;
		scoreNumber.show(totalScore);
	}

	#endregion

	#region 挑战模式
	/// <summary>
	/// 获取countTime
	/// </summary>
	/// <returns></returns>
	public int getCountTime()
	{
		return countTime;
	}

	/// <summary>
	/// 启动计时器
	/// </summary>
	public void startCountTime()
	{
		isCountTimePause = false;
	}

	/// <summary>
	/// 暂停计时器
	/// </summary>
	public void pauseCountTime()
	{
		isCountTimePause = true;
	}

	/// <summary>
	/// 记时器增加时间
	/// </summary>
	/// <param name="time"></param>
	public void addTime(int time)
	{
		// Both values move together so the rounded and fractional times stay in step; the counter
		// is redrawn on the next Update in which the rounded value differs.
		countTime += time;
		countTimeFloat += time;
	}

	/// <summary>
	/// 重置时间记处器
	/// </summary>
	public void resetTimeCounter()
	{
		// Leaves the pause flag and the displayed counter unchanged.
		countTime = challengeTotalTime;
		countTimeFloat = challengeTotalTime;
	}
	#endregion

	#region private func
	private void showWind()
	{
		// Zero or negative wind hides both the mph label and the number.
		if (windPower > 0)
		{
			wind_Mph.guiTexture.enabled = true;
			windNumber.show(windPower);
		}
		else
		{
			wind_Mph.guiTexture.enabled = false;
			windNumber.hide();
		}
	}
	#endregion
}
