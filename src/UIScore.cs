/*
 * Shows the popup for each shot. show() reads the ball's UserScore and sets the rank texture, base
 * score and sound. For a scoring shot, the bonus graphic appears after one second and the
 * animation plays. Later, each onChangeBonus call steps to the next non-zero bonus item, and the
 * fifth call hides the popup and calls judgeResult on the ball. A shot with zero base score
 * instead waits five seconds and then does the same. In challenge mode a time-bonus text is shown
 * as well.
 */
using UnityEngine;
using System.Collections;

public class UIScore : MonoBehaviour {
	
	public Texture texturePerfect;
	public Texture textureHoleInOne;
	public Texture textureBrilliantShot;
	public Texture textureExcellentShot;
	public Texture textureGreatShot;
	public Texture textureGoodShot;
	public Texture textureOops;
	public Texture textureDropPoint;
	public Texture textureCurve;
	public Texture textureTechnical;
	public Texture textureRowHoleInOne;
	public Texture textureRowPerfectShot;
	public Texture textureTotal;
	
	public GameObject objectScoreLevel;
	public GameObject objectBonusScore;
	public GameObject objectScoreNum;
	public GameObject ball;
	public GUIText timePlus;

	/// <summary>
	/// 记录bonus记分的顺序
	/// </summary>
	private const int indexDropPoint = 0;
	private const int indexCurve = 1;
	private const int indexTechnical = 2;
	private const int indexRowHoleInOne = 3;
	private const int indexRowPerfectShot = 4;
	private const int indexTotal = 5;
	/// <summary>
	/// countTotalBonus sizes the array and ends the step loop; indexTotal is last, so the total is
	/// shown after every bonus item.
	/// </summary>
	private const int countTotalBonus = 6;

	/// <summary>
	/// 基分
	/// </summary>
	private int baseScore;
	
	/// <summary>
	/// pin上碰撞事件的计次
	/// </summary>
	private int countPin;

	/// <summary>
	/// 玩家球上面的UserScore脚本
	/// </summary>
	private UserScore userScore;
	
	/// <summary>
	/// bonus 索引
	/// </summary>
	private int indexBonus;
	/// <summary>
	/// 记录每个bonus项，指出玩家在某项上成功与否
	/// 记录bonus记分的顺序
	/// dropPoint, curve, teachnical, rowHoleInOne, rowPerfectShot
	/// </summary>
	private int[] bonus = new int[countTotalBonus];
	
	void Start () {
	}
	
	/// <summary>
	/// 每帧调用
	/// </summary>
	public void Update () {
	}
	
	public void show()
	{
		userScore = ball.GetComponent<UserScore>();
		enabled = true;
		objectScoreLevel.guiTexture.enabled = true;
		
		if (setScoreLevel())
		{
			// Only these entries and the total are written here; any entry left at zero is skipped
			// when stepping.
			bonus[indexDropPoint] = userScore.getBonusDropPoint();
			bonus[indexRowHoleInOne] = userScore.getBonusRowHoleInOne();
			// Forced non-zero so the total step always appears.
			bonus[indexTotal] = 1;
			// Restarts stepping from the first bonus item.
			indexBonus = 0;
		}
		else
		{
			objectBonusScore.guiTexture.enabled = false;
		}
		
		// Reset per shot, so the fifth onChangeBonus call after this show ends the popup.
		countPin = 0;
		
		if (GameMode.getMode() == (int) GameMode.MODE.CHALLENGE)
		{
			timePlus.enabled = true;
			// Text only: +10 for a hole-in-one, +3 for brilliant, and blank for any other rank.
			if (userScore.getScoreLevel() == UserScore.ScoreLevel.ScoreHoleInOne)
			{
				timePlus.text = "+10";
			}
			else if (userScore.getScoreLevel() == UserScore.ScoreLevel.ScoreBrilliant)
			{
				timePlus.text = "+3";
			}
			else
			{
				timePlus.text = string.Empty;
			}
		}
	}
	
	public void hide()
	{
		enabled = false;
		objectScoreLevel.guiTexture.enabled = false;
		objectBonusScore.guiTexture.enabled = false;
		objectScoreNum.GetComponent<NumberTexture>().hide();
		timePlus.enabled = false;

		if (animation)
		{
			animation.Stop();
		}
		
		// Cancels pending delays so a hidden popup cannot later re-show the bonus graphic or call
		// judgeResult a second time.
		StopCoroutine("waitFuncPlayBonusAnimation");
		StopCoroutine("waitFuncToJudgeResult");
	}
	
	/// <summary>
	/// 显示记分
	/// </summary>
	private bool setScoreLevel()
	{
		switch (userScore.getScoreLevel())
		{
		case UserScore.ScoreLevel.ScoreHoleInOne:
			if (objectScoreLevel.guiTexture)
			{
				objectScoreLevel.guiTexture.texture = textureHoleInOne;
			}
			baseScore = UserScore.baseScoreHoleInOne;
			AudioController.playSound(AUDIO_NAME.ScoreLevel_HoleInOne);
			break;
		case UserScore.ScoreLevel.ScoreBrilliant:
			if (objectScoreLevel.guiTexture)
			{
				objectScoreLevel.guiTexture.texture = textureBrilliantShot;
			}
			baseScore = UserScore.baseScoreBrilliant;
			AudioController.playSound(AUDIO_NAME.ScoreLevel_Brilliant);
			break;
		case UserScore.ScoreLevel.ScoreExcellent:
			if (objectScoreLevel.guiTexture)
			{
				objectScoreLevel.guiTexture.texture = textureExcellentShot;
			}
			baseScore = UserScore.baseScoreExcellent;
			AudioController.playSound(AUDIO_NAME.ScoreLevel_Excellent);
			break;
		case UserScore.ScoreLevel.ScoreGreat:
			if (objectScoreLevel.guiTexture)
			{
				objectScoreLevel.guiTexture.texture = textureGreatShot;
			}
			baseScore = UserScore.baseScoreGreat;
			AudioController.playSound(AUDIO_NAME.ScoreLevel_Great);
			break;
		case UserScore.ScoreLevel.ScoreGood:
			if (objectScoreLevel.guiTexture)
			{
				objectScoreLevel.guiTexture.texture = textureGoodShot;
			}
			baseScore = UserScore.baseScoreGood;
			AudioController.playSound(AUDIO_NAME.ScoreLevel_Good);
			break;
		default:
			if (objectScoreLevel.guiTexture)
			{
				objectScoreLevel.guiTexture.texture = textureOops;
			}
			baseScore = 0;
			AudioController.playSound(AUDIO_NAME.ScoreLevel_Oops);
			break;
		}
		
		// Only the default branch sets baseScore to 0; the return value tells show whether to fill
		// the bonus items.
		if (baseScore != 0)		// bonus显示开关
		{
			objectScoreNum.GetComponent<NumberTexture>().show(baseScore);
			bonusAnimation(true);
			return true;
		}
		else
		{
			bonusAnimation(false);
			return false;
		}
		
	}
	
	/// <summary>
	/// 当碰撞事件触发
	/// </summary>
	public void onChangeBonus()
	{
		// Calls 1 to 4 step through bonuses and the fifth ends the shot; countPin keeps counting
		// afterwards, so any later call goes back to changeBonus.
		if (countPin == 4)
		{
			hide();
			ball.GetComponent<GolfBallControler>().judgeResult();
		}
		else
		{
			changeBonus();
		}
		countPin ++;
	}
	
	/// <summary>
	/// 改变bonus
	/// </summary>
	private void changeBonus()
	{
		// Once every step has been used, the bonus graphic is hidden and the loop below does not
		// run.
		if (indexBonus == countTotalBonus)
		{
			objectBonusScore.guiTexture.enabled = false;
		}
		
		// For example, with bonus [0,0,0,50,0,1]: the first step shows "+50" and leaves indexBonus
		// at 4, the second shows the shot total, and the third hides the graphic.
		while (indexBonus < countTotalBonus)
		{
			if (bonus[indexBonus] != 0)
			{
				objectBonusScore.guiTexture.texture = getBonusTextureByIndex(indexBonus);
				
				if (indexBonus == indexTotal)
				{
					objectScoreNum.GetComponent<NumberTexture>().show( userScore.getShotScore() );
				}
				else
				{
					objectScoreNum.GetComponent<NumberTexture>().show("+" + bonus[indexBonus]);
				}
				
				indexBonus++;
				break;
			}
			indexBonus++;
		}
	}
	
	private Texture getBonusTextureByIndex(int index)
	{
		Texture texture;
		switch (index)
		{
		case indexDropPoint:
			texture = textureDropPoint;
			break;
		case indexCurve:
			texture = textureCurve;
			break;
		case indexTechnical:
			texture = textureTechnical;
			break;
		case indexRowHoleInOne:
			texture = textureRowHoleInOne;
			break;
		case indexRowPerfectShot:
			texture = textureRowPerfectShot;
			break;
		case indexTotal:
			texture = textureTotal;
			break;
		default:
			// An index outside the six known items gives no texture.
			texture = null;
			break;
		}
		return texture;
	}
	
	/// <summary>
	/// 脚本内嵌的成绩动画
	/// </summary>
	private void bonusAnimation(bool enable)
	{
		StopCoroutine("waitFuncPlayBonusAnimation");
		StopCoroutine("waitFuncToJudgeResult");
		if (enable)
		{
			// The name-and-argument form is used so that StopCoroutine by name can cancel it.
			StartCoroutine("waitFuncPlayBonusAnimation", 1f);
		}
		else
		{
			StartCoroutine("waitFuncToJudgeResult", 5f);
		}
	}
	
	private IEnumerator waitFuncPlayBonusAnimation(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		objectBonusScore.guiTexture.enabled = true;
		if (animation)
		{
			animation.Play();
		}
	}
	
	private IEnumerator waitFuncToJudgeResult(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		hide();
		ball.GetComponent<GolfBallControler>().judgeResult();
	}
}
