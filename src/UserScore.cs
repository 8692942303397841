/*
 * Scores each shot by how far the ball rests from a target on the ground plane, then turns that
 * into a level, a base score and bonuses, and keeps round totals and a medal. Callers use
 * onStartRound once, then for each shot onStartShot, the ground events (onBallEnterGround,
 * onBallOnGround, onBallExitGround), onScore and onEndShot, and finally onEndRound. The first
 * ground contact of a shot fixes dropPointLevel, which onScore turns into a drop bonus.
 * countRowHoleInOne carries across shots to reward holes in one in a row. While the ball is on the
 * ground, the target's texture and a sound follow its current level, and results go out through
 * EventManager.
 */
using UnityEngine;

public class UserScore : MonoBehaviour
{
	public enum ScoreLevel{
		ScoreOops = 0,
		ScoreGood = 1,
		ScoreGreat = 2,
		ScoreExcellent = 3,
		ScoreBrilliant = 4,
		ScoreHoleInOne = 5
	};
	
	
	public Transform ball;
	public Transform target;

	public UIPlaying uiPlaying;
	
	public Collider colliderTargetHole;
	public Collider colliderFlag;

	public Texture textureNormal;
	public Texture textureGood;
	public Texture textureGreat;
	public Texture textureExcellent;
	public Texture textureBrilliant;

	/// <summary>
	/// Upper bounds of nested distance bands in world units, checked by calculateScoreLevel; for
	/// example 1.2 falls in Great because it is above 1.0 and at most 1.5.
	/// </summary>
	private const float distanceGoodEnd = 2.0f;
	private const float distanceGreatEnd = 1.5f;
	private const float distanceExcellentEnd = 1.0f;
	private const float distanceBrilliantEnd = 0.5f;
	private const float distanceHoleInOneEnd = 0.05f;
	
	public const int baseScorePerfect = 10000;
	public const int baseScoreHoleInOne = 5000;
	public const int baseScoreBrilliant = 2500; //bull eye
	public const int baseScoreExcellent = 2000;
	public const int baseScoreGreat = 1500;
	public const int baseScoreGood = 1000;

	public const int timeBonusPerfect = 20;
	public const int timeBonusHoleInOne = 10;
	public const int timeBonusBullEye = 3;

	private float degreeOfDifficulty = 1;
	private const float bonusDropPointFactor = 100;
	private const float bonusCurveFactor = 100;
	private const float bonusTechnicalFactor = 2000;
	private const float bonusRowHoleInOneFactor = 5000;
	private const float bonusRowPerfectShotFactor = 10000;

	/// <summary>
	/// The medal thresholds below are inclusive lower bounds compared against roundScore in
	/// onEndRound.
	/// </summary>
	private int medalLevel = MedalLevel.ENCOURAGE;
	private float goldLimitScore = 20000;
	private float silverLimitScore = 10000;
	private float bronzeLimitScore = 6000;

	private float maxWindPower = 30;
	private float maxDistance = 100;

	private int timeBonus = 0;
	
	private int shotScore = 0;
	private int highestShotScore = 0;
	private int roundScore = 0;
	private int countHoleInOne = 0;
	private int countBullEye = 0;

	private float dropPoint = 0;
	private float dropPointLevel = 0;
	/// <summary>
	/// -1 means no run of holes in one is active. The first hole in one raises it to 0, so the row
	/// bonus only starts from the second one in a row.
	/// </summary>
	private float countRowHoleInOne = 0;

	private int baseScore = 0;
	
	private int bonusDropPoint = 0;

	private int bonusRowHoleInOne = 0;

	
	private bool isBullEye = false;
	private bool isHoleInOne = false;
	private ScoreLevel scoreLevel = ScoreLevel.ScoreOops;
	
	private bool isFirstOnGround = false;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public int getShotScore(){
		return shotScore;
	}

	public int getRoundScore(){
		return roundScore;
	}

	public int getMedalLevel(){
		return medalLevel;
	}

	public int getHighestShotScore()
	{
		return highestShotScore;
	}
	
	public int getCountHoleInOne()
	{
		return countHoleInOne;
	}
	
	public int getCountBullEye()
	{
		return countBullEye;
	}

	public ScoreLevel getScoreLevel()
	{
		return scoreLevel;
	}
	
	public int getBaseScore()
	{
		return baseScore;
	}
	
	public int getBonusDropPoint()
	{
		return bonusDropPoint;
	}
	
	public int getBonusRowHoleInOne()
	{
		return bonusRowHoleInOne;
	}
	
	public int getBonusAddTime(){
		return timeBonus;
	}

	public void onStartRound(){
		roundScore = 0;
		highestShotScore = 0;
		countHoleInOne = 0;
		countBullEye = 0;
		countRowHoleInOne = -1;
		medalLevel = MedalLevel.ENCOURAGE;
		LevelManager.getCurrentLevel().readData(GameMode.getMode());
		EventManager.onStart();
	}
	
	public void onEndRound(){
		// For example, a roundScore of 12000 gives SILVER: it is at least 10000 but below 20000.
		if(roundScore >= goldLimitScore){
			medalLevel = MedalLevel.GOLD;
		}
		else if(roundScore >= silverLimitScore){
			medalLevel = MedalLevel.SILVER;
		}
		else if(roundScore >= bronzeLimitScore){
			medalLevel = MedalLevel.BRONZE;
		}
		else{
			medalLevel = MedalLevel.ENCOURAGE;
		}
		// The high score and the total are updated before saveData, so both are written in the
		// same save.
		LevelManager.getCurrentLevel().setHighScore(roundScore,GameMode.getMode());
		LevelManager.getCurrentLevel().addToTotalScore(roundScore,GameMode.getMode());
		LevelManager.getCurrentLevel().saveData(GameMode.getMode());
		EventManager.onCompleteRound();
		EventManager.onMedalLevel(medalLevel);
		EventManager.onEnd();
	}
	
	public void onStartShot()
	{
		// Per-shot state is reset here. Clearing isFirstOnGround lets the next ground contact
		// record this shot's drop point, and a scoreless shot keeps shotScore at 0.
		timeBonus = 0;
		shotScore = 0;
		isBullEye = false;
		isHoleInOne = false;
		isFirstOnGround = false;
		dropPointLevel = 0;
		

		float _windPower = LevelManager.getCurrentLevel().getCurrentField().getWindPower()*10;
		float _distance = Vector3.Distance(LevelManager.getCurrentLevel().getCurrentField().getStrikPosition(),ball.position);
		
		degreeOfDifficulty = 1;
		baseScore = 0;
		bonusDropPoint = 0;
		bonusRowHoleInOne = 0;
		target.renderer.material.mainTexture = textureNormal;
	}
	
	public void onEndShot()
	{
		EventManager.onShot(true);
		EventManager.onScore(shotScore);
		EventManager.onBullEye(isBullEye);
		EventManager.onHoldInOne(isHoleInOne);
		target.renderer.material.mainTexture = textureNormal;
	}
	
	public void onBallOnGround(Collider _collider)
	{
		// Only x and z are compared, so the ball's height above the target does not affect the
		// level.
		float _distance = Vector2.Distance(new Vector2(ball.position.x, ball.position.z), new Vector2(target.position.x, target.position.z));
		
		Texture _texture;
		switch (calculateScoreLevel(_distance, _collider))
		{
		case ScoreLevel.ScoreGood:
			_texture = textureGood;
			break;
		case ScoreLevel.ScoreGreat:
			_texture = textureGreat;
			break;
		case ScoreLevel.ScoreExcellent:
			_texture = textureExcellent;
			break;
		case ScoreLevel.ScoreBrilliant:
			_texture = textureBrilliant;
			break;
		default:
			_texture = textureNormal;
			break;
		}

		// The texture is only set when the level changes, so each sound plays once per change
		// rather than every frame. Hole in one and Oops both show the normal texture.
		if (target.renderer.material.mainTexture != _texture)
		{
			setTargetTexture(_texture);
		}
	}
	
	public void onBallEnterGround(Collider _collider)
	{
		// Only the first contact of a shot counts as the drop point; later bounces are ignored
		// until onStartShot clears the flag.
		if (!isFirstOnGround)
		{
			onBallFirstTouchGround(_collider);
			isFirstOnGround = true;
		}
	}
	
	private void onBallFirstTouchGround(Collider _collider)
	{
		float _distance = Vector2.Distance(new Vector2(ball.position.x, ball.position.z), new Vector2(target.position.x, target.position.z));
		dropPoint = _distance;
		// Brilliant jumps to 5 rather than 4, so a bull's-eye drop is worth 500 at difficulty 1.
		switch (calculateScoreLevel(dropPoint, _collider))
		{
		case ScoreLevel.ScoreGood:
			dropPointLevel = 1;
			break;
		case ScoreLevel.ScoreGreat:
			dropPointLevel = 2;
			break;
		case ScoreLevel.ScoreExcellent:
			dropPointLevel = 3;
			break;
		case ScoreLevel.ScoreBrilliant:
			dropPointLevel = 5;
			break;
		case ScoreLevel.ScoreHoleInOne:
			// 10 * 100 = 1000, the bonus a hole in one gets after a missed drop.
			dropPointLevel = 10;
			break;
		default:
			dropPointLevel = 0;
			break;
		}
	}
	
	public void onBallExitGround()
	{
		target.renderer.material.mainTexture = textureNormal;
	}
	
	public void onAfterTouch()
	{
	}
	
	public void onScore(Collider _collider)
	{
		// Outside the first game start, the time scale is restored to normal speed before scoring.
		if(!GameData.isFirstStartGame){
			GlobalDefine.TIME_SCALE = 1;
			Time.timeScale = 1f;
		}
		
		float _distance = Vector2.Distance(new Vector2(ball.position.x, ball.position.z), new Vector2(target.position.x, target.position.z));
		scoreLevel = calculateScoreLevel(_distance, _collider);
		// Every result other than a hole in one resets the run of consecutive holes in one.
		switch(scoreLevel)
		{
		case ScoreLevel.ScoreGood:
			baseScore = baseScoreGood;
			countRowHoleInOne = -1;
			break;
		case ScoreLevel.ScoreGreat:
			baseScore = baseScoreGreat;
			countRowHoleInOne = -1;
			break;
		case ScoreLevel.ScoreExcellent:
			baseScore = baseScoreExcellent;
			countRowHoleInOne = -1;
			break;
		case ScoreLevel.ScoreBrilliant:
			baseScore = baseScoreBrilliant;
			isBullEye = true;
			countRowHoleInOne = -1;
			break;
		case ScoreLevel.ScoreHoleInOne:
			baseScore = baseScoreHoleInOne;
			countRowHoleInOne++;
			isHoleInOne = true;
			break;
		default:
			baseScore = 0;
			countRowHoleInOne = -1;
			break;
		}
		// An Oops leaves shotScore at the 0 set by onStartShot and changes no round totals,
		// counters or time bonus.
		if (baseScore == 0)
		{
			return;
		} 
		// A hole in one whose first contact scored no level gets the Good base score as its drop
		// bonus in place of 0.
		if (dropPointLevel == 0 && scoreLevel == ScoreLevel.ScoreHoleInOne)
		{
			bonusDropPoint = baseScoreGood;
		} 
		else
		{
			// For example, an Excellent drop gives 3 * 100 * 1 = 300.
			bonusDropPoint = (int)(dropPointLevel*bonusDropPointFactor*degreeOfDifficulty);
		}
		// For example, the third hole in one in a row has countRowHoleInOne 2, which gives 2 *
		// 5000 * 1 = 10000.
		bonusRowHoleInOne = (int)((countRowHoleInOne > 0 ? countRowHoleInOne : 0)*bonusRowHoleInOneFactor*degreeOfDifficulty);

		shotScore = baseScore + bonusDropPoint + bonusRowHoleInOne;
		
		if(shotScore > highestShotScore){
			highestShotScore = shotScore;
		}
		
		roundScore += shotScore;
		
		if(isHoleInOne)
		{
			countHoleInOne ++;
		}
		
		if (isBullEye)
		{
			countBullEye ++;
		}
		
		// In time-attack mode, a hole in one takes precedence over a bull's-eye. Because a shot
		// sets only one of the two flags, any other result adds the 0 left by onStartShot.
		if(GameMode.getMode() == (int)GameMode.MODE.TIME_ATTAST){
			if (isHoleInOne)
			{
				timeBonus = timeBonusHoleInOne;
			}else if(isBullEye){
				timeBonus = timeBonusBullEye;
			}
			uiPlaying.addTime(timeBonus);
		}
		
	}
	
	private void setTargetTexture(Texture texture)
	{
		// A null texture leaves both the target and the sound untouched.
		if (null == texture)
		{
			return;
		}
		
		if (texture == textureGood)
		{
			AudioController.playSound(AUDIO_NAME.Target_Good);
		}
		else if (texture == textureGreat)
		{
			AudioController.playSound(AUDIO_NAME.Target_Great);
		}
		else if (texture == textureExcellent)
		{
			AudioController.playSound(AUDIO_NAME.Target_Excellent);
		}
		else if (texture == textureBrilliant)
		{
			AudioController.playSound(AUDIO_NAME.Target_Brilliant);
		}

		target.renderer.material.mainTexture = texture;
	}
	
	private ScoreLevel calculateScoreLevel(float distance, Collider _collider)
	{
		// The bands are tested in order. Exactly 0.05 is a hole in one, exactly 0.5 is Brilliant,
		// and anything beyond 2.0 is Oops.
		if (distance >= 0 && distance <= distanceHoleInOneEnd)
		{
			return ScoreLevel.ScoreHoleInOne;
		}
		else if (distance > 0 && distance <= distanceBrilliantEnd)
		{
			return ScoreLevel.ScoreBrilliant;
		}
		else if (distance > distanceBrilliantEnd && distance <= distanceExcellentEnd)
		{
			return ScoreLevel.ScoreExcellent;
		}
		else if (distance > distanceExcellentEnd && distance <= distanceGreatEnd)
		{
			return ScoreLevel.ScoreGreat;
		}
		else if (distance > distanceGreatEnd && distance <= distanceGoodEnd)
		{
			return ScoreLevel.ScoreGood;
		}
		return ScoreLevel.ScoreOops;
	}
	
	private float calculateDifficulty(float windPower,float _maxWindPower,float distance,float _maxDistance){
		// For example, wind 15 of 30 and distance 50 of 100 give 2 * 0.5 + 0.5 + 1 = 2.5.
		return (2 * windPower/_maxWindPower) + (1 *distance/_maxDistance) + 1;
	}
}
