/*
 * Keeps game progression and settings in static fields and mirrors each one under a string key in
 * the PlayerPrefs1 store. The read methods load store values into the fields, passing the class's
 * DEFAULT constants as fallbacks, and the save and set methods write fields back. A flush follows
 * only where a method calls Flush itself or saveData. init loads every field, clearData wipes the
 * store but carries the music and sound settings over, and insertScores keeps per-mode, per-scene
 * top-ten tables in descending order.
 */
using UnityEngine;
using PreviewLabs;

public class GameData {
	/*
	 * @brief Store game progression and user settings
	 * 
	 * */ 

	//statistic value
	public const string STATISTICS_NAME = "statistics_";
	public const int STATISTICS_DEFAULT_VALUE = 0;
	/// <summary>
	/// Returned by readStatistics(int) for an index of STATISTICS_TYPE_COUNT or more.
	/// </summary>
	public const int STATISTICS_NULL_VALUE = -1;
	public const int STATISTICS_TYPE_COUNT = 9;
	/// <summary>
	/// Cache of the nine statistics, stored under statistics_0 to statistics_8.
	/// </summary>
	public static int[] statistics = new int[STATISTICS_TYPE_COUNT];

	//achievement
	public const string ACHIVEMENT_NAME = "achivments_";
	public const int ACHIVEMENT_DEFAULT_VALUE = 0;
	public const bool ACHIVEMENT_NULL_VALUE = false;
	public const int ACHIVEMENT_TYPE_COUNT = 17;
	public static bool[] achivements = new bool[ACHIVEMENT_TYPE_COUNT];

	//unlocked career scene;
	public const string UNLOCKED_CAREER_SCENE = "statistic_0";
	public const int UNLOCKED__CAREER_SCENE_DEFAULT_VALUE = 0;
	public static int unlockedCareerScene;

	//cur score unlock career scene
	public const string CUR_UNLOCK_SCORE = "cur_unlock_score";
	public const int CUR_UNLOCK_SCORE_DEFAULT_VALUE = 0;
	public static int curUnlockScore;

	//cur score unlock career scene
	public const string CUR_UNLOCK_SCORE_TOTAL = "cur_unlock_score_total";
	/// <summary>
	/// Used as the unlock target when none has been stored yet.
	/// </summary>
	public const int CUR_UNLOCK_SCORE_TOTAL_DEFAULT_VALUE = 50000;
	public static int curUnlockScoreTotal;

	//unlocked time scene;
	public const string UNLOCKED_TIME_SCENE = "achivment_0";
	public const int UNLOCKED_TIME_SCENE_DEFAULT_VALUE = 0;
	public static int unlockTimeScene;

	public const int SCENE_MODE_COUNT = 2;
	public const int SCENE_COUNT = 4;
	public const int SCENE_SCORE_COUNT = 10;
	public const int SCENE_SCORE_DEFUALT_VALUE = 0;
	public const string SCENE_SCORE_NAME = "score_";
	/// <summary>
	/// Top-ten tables indexed [mode, scene slot, rank], 2 x 4 x 10 = 80 entries, with rank 0 the
	/// highest.
	/// </summary>
	public static int[, ,] sceneScore = new int[SCENE_MODE_COUNT, SCENE_COUNT, SCENE_SCORE_COUNT];

	//game sound
	public const string SOUND_NAME = "game_sound";
	public const int SOUND_DEFAULT_VALUE = 1;
	public static bool isSounding;

	//game music
	public const string MUSIC_NAME = "game_music";
	public const int MUSIC_DEFAULT_VALUE = 1;
	public static bool isMusicing;

	//first start game
	public const string FIRST_START_GAME = "first_in_game";
	public const int FIRST_START_GAME_DEFAULT_VALUE = 1;
	public static bool isFirstStartGame;

	//control method
	private const string NEW_CONTROLE_METHOD = "new_controle_method";
	public const int NEW_CONTROLE_METHOD_DELFAUT_VALUE = 0;
	public const int NEW_CONTROLE_METHOD_TURE = 1;
	public const int NEW_CONTROLE_METHOD_FALSE = 2;
	public static int newMethod;

	/// <summary>
	/// Loads every cached field; when the control method is still undecided, readNewMethod also
	/// writes and flushes the store.
	/// </summary>
	public static void init() {
		readStatistics ();
		readAchivement ();
		readUnlockedScene ();
		readCurUnlockScore ();
		readCurUnlockScoreTotal ();
		readUnlockTimeScene ();
		readNewMethod ();
		readMusic ();
		readSound ();
		readFirstInGame ();
		readScores ();
	}

	/// <summary>
	/// Only flushes; values must first be written with the save or set methods.
	/// </summary>
	public static void saveData() {
		PlayerPrefs1.Flush();
	}

	/// <summary>
	/// Writes the cached statistics, achievements, unlock values, control method and scores, then
	/// flushes once.
	/// </summary>
	public static void saveAllDate() {
		saveStatistics();
		saveAchivements();
		saveUnlockScene();
		saveCurUnlockScore();
		saveCurUnlockScoreTotal();
		saveNewMethod();
		saveScore();
		readMusic ();
		readSound ();
		PlayerPrefs1.Flush();
	}

	/// <summary>
	/// DeleteAll comes first, then the in-memory music and sound choices are written back, so they
	/// survive the wipe while everything else returns to defaults when init re-reads the store.
	/// </summary>
	public static void clearData() {
		PlayerPrefs1.DeleteAll ();
		saveMusic (isMusicing);
		saveSound (isSounding);
		isFirstStartGame = true;
		PlayerPrefs1.SetInt(FIRST_START_GAME,1);
		PlayerPrefs1.Flush();
		init ();
	}

	#region statistics
	public static int[] readStatistics() {
		for (int i = 0; i < STATISTICS_TYPE_COUNT; ++i) {
			statistics[i] = PlayerPrefs1.GetInt(STATISTICS_NAME + i, STATISTICS_DEFAULT_VALUE);
		}
		return statistics;
	}

	/// <summary>
	/// Refreshes one cached entry from the store; an index of 9 or more returns -1 and leaves the
	/// array untouched.
	/// </summary>
	public static int readStatistics(int index) {
		if (index < STATISTICS_TYPE_COUNT) {
			return statistics[index] = 
				PlayerPrefs1.GetInt(STATISTICS_NAME + index, STATISTICS_DEFAULT_VALUE);
		} else {
			return STATISTICS_NULL_VALUE;
		}
	}

	/// <summary>
	/// Writes through to the store but does not flush.
	/// </summary>
	public static void setStatistics(int index, int newStatistics) {
		statistics [index] = newStatistics;
		saveStatistics (index);
	}

	public static bool saveStatistics() {
		for (int i = 0; i < STATISTICS_TYPE_COUNT; ++i) {
			PlayerPrefs1.SetInt(STATISTICS_NAME + i, statistics[i]);
		}
		return true;
	}

	public static bool saveStatistics(int index) {
		PlayerPrefs1.SetInt(STATISTICS_NAME + index, statistics[index]);
		return true;
	}
	#endregion

	#region Achievement
	public static bool[] readAchivement() {
		for (int i = 0; i < ACHIVEMENT_TYPE_COUNT; ++i) {
			// A stored 1 reads as obtained; any other value, including the default 0, reads as not
			// obtained.
			achivements[i] = 
				PlayerPrefs1.GetInt(ACHIVEMENT_NAME + i, ACHIVEMENT_DEFAULT_VALUE) == 1;
		}
		return achivements;
	}

	public static bool readAchivement(int index) {
		if (index < ACHIVEMENT_TYPE_COUNT) {
			return achivements[index] = 
				PlayerPrefs1.GetInt(ACHIVEMENT_NAME + index, ACHIVEMENT_DEFAULT_VALUE) == 1;
		} else {
			// Out of range returns false, the same as a not-obtained achievement.
			return ACHIVEMENT_NULL_VALUE;
		}
	}

	public static void obtainAchivement(int index) {
		achivements[index] = true;
		saveAchivement(index);
	}

	public static bool saveAchivements() {
		for (int i = 0; i < ACHIVEMENT_TYPE_COUNT; ++i) {
			PlayerPrefs1.SetInt(ACHIVEMENT_NAME + i, 
			                    achivements[i] ? 1 : ACHIVEMENT_DEFAULT_VALUE);
		}
		return true;
	}

	/// <summary>
	/// Returns false without writing for an index of 17 or more.
	/// </summary>
	public static bool saveAchivement(int index) {
		if (index < ACHIVEMENT_TYPE_COUNT) {
			PlayerPrefs1.SetInt(ACHIVEMENT_NAME + index, 
			                    achivements[index] ? 1 : ACHIVEMENT_DEFAULT_VALUE);
			return true;
		} else {
			return false;
		}
	}
	#endregion

	#region UnlockedScene Handler
	public static int readUnlockedScene(){
		unlockedCareerScene = 
			PlayerPrefs1.GetInt(UNLOCKED_CAREER_SCENE, UNLOCKED__CAREER_SCENE_DEFAULT_VALUE);
		return unlockedCareerScene;
	}

	public static int setUnlockedScene(int newUnlockedScene){
		// Only raises the value, capped at 4: with 2 unlocked, 3 is stored, while 1 or 5 leave 2.
		// The write is not flushed.
		if (newUnlockedScene <= 4 && newUnlockedScene > unlockedCareerScene) {
			unlockedCareerScene = newUnlockedScene;
			PlayerPrefs1.SetInt (UNLOCKED_CAREER_SCENE, unlockedCareerScene);
		}
		return unlockedCareerScene;
	}

	public static int saveUnlockScene() {
		PlayerPrefs1.SetInt (UNLOCKED_CAREER_SCENE, unlockedCareerScene);
		return unlockedCareerScene;
	}

	public static int readCurUnlockScore() {
		curUnlockScore = 
			PlayerPrefs1.GetInt(CUR_UNLOCK_SCORE, CUR_UNLOCK_SCORE_DEFAULT_VALUE);
		return curUnlockScore;
	}

	/// <summary>
	/// Changes only memory; saveCurUnlockScore writes it to the store.
	/// </summary>
	public static int setCurUnlockScore(int newUnlockScore){
		curUnlockScore = newUnlockScore;
		return curUnlockScore;
	}

	public static int saveCurUnlockScore() {
		PlayerPrefs1.SetInt (CUR_UNLOCK_SCORE, curUnlockScore);
		return curUnlockScore;
	}

	public static int readCurUnlockScoreTotal() {
		curUnlockScoreTotal = 
				PlayerPrefs1.GetInt(CUR_UNLOCK_SCORE_TOTAL, CUR_UNLOCK_SCORE_TOTAL_DEFAULT_VALUE);
		return curUnlockScoreTotal;
	}
	
	public static int setCurUnlockScoreTotal(int newUnlockScoreTotal){
		curUnlockScoreTotal = newUnlockScoreTotal;
		return curUnlockScoreTotal;
	}

	public static int saveCurUnlockScoreTotal() {
		PlayerPrefs1.SetInt (CUR_UNLOCK_SCORE_TOTAL, curUnlockScoreTotal);
		return curUnlockScoreTotal;
	}

	public static int readUnlockTimeScene() {
		unlockTimeScene = 
			PlayerPrefs1.GetInt(UNLOCKED_TIME_SCENE, UNLOCKED_TIME_SCENE_DEFAULT_VALUE);
		return unlockTimeScene;
	}

	public static void setUnlockTimeScene(int newTimeScene){
		// Raise-only like setUnlockedScene, but with no cap and an immediate flush.
		if (newTimeScene > unlockTimeScene) {
			unlockTimeScene = newTimeScene;
			PlayerPrefs1.SetInt (UNLOCKED_TIME_SCENE, unlockTimeScene);
			PlayerPrefs1.Flush ();
		}
	}
	#endregion

	#region scores
	public static int[, ,] readScores() {
		for (int i = 0; i < SCENE_MODE_COUNT; ++i) {
			for (int j = 0; j < SCENE_COUNT; ++j) {
				for (int k = 0; k < SCENE_SCORE_COUNT; ++k) {
					// Keys look like score_1_2_0 for mode 1, slot 2, rank 0.
					sceneScore[i, j, k] = 
					PlayerPrefs1.GetInt(SCENE_SCORE_NAME + i + "_" + j + "_" + k, SCENE_SCORE_DEFUALT_VALUE);
				}
			}
		}
		return sceneScore;
	}

	/// <summary>
	/// Returns false when the level is outside the play scenes or the score is below the current
	/// tenth place; otherwise places it and returns true. The change stays in memory until
	/// saveScore.
	/// </summary>
	public static bool insertScores(int sceneMode, int sceneIndex, int score) {
		// Turns a level number into a table slot: levels 4 to 7 become slots 0 to 3.
		sceneIndex -= GameLevel.GAME_LEVEL_SCENE_1;
		if (sceneIndex >= SCENE_COUNT  || sceneIndex < 0) {
			return false;
		}
		// A score equal to the tenth place still gets in.
		if (score < sceneScore [sceneMode, sceneIndex, SCENE_SCORE_COUNT - 1]) {
			return false;
		}

		int i;
		// Walks up from the bottom, shifting each entry down one place until the entry above is at
		// least the score; the old tenth place falls off. With a table of 900, 700, 500, 0 and so
		// on, inserting 600 shifts 500 to rank 3 and stops at rank 2. Ties land below the existing
		// equal score.
		for (i = SCENE_SCORE_COUNT - 1; i > 0; --i) {
			if(sceneScore[sceneMode, sceneIndex, i - 1] >= score)
			{
				break;
			}
			sceneScore[sceneMode, sceneIndex, i] = sceneScore[sceneMode, sceneIndex, i - 1];
		}

		sceneScore [sceneMode, sceneIndex, i] = score;

		return true;
	}

	/// <summary>
	/// sceneIndex is a level number as in insertScores; level 5 reads slot 1.
	/// </summary>
	public static int getScore(int sceneMode, int sceneIndex, int rank) {

		// Rank 0 is the highest score, since insertScores keeps each table in descending order.
		return sceneScore[sceneMode, sceneIndex - GameLevel.GAME_LEVEL_SCENE_1, rank];
	}


	/// <summary>
	/// Writes all 80 entries under the same keys readScores uses, without flushing.
	/// </summary>
	public static void saveScore() {
		for (int i = 0; i < SCENE_MODE_COUNT; ++i) {
			for (int j = 0; j < SCENE_COUNT; ++j) {
				for (int k = 0; k < SCENE_SCORE_COUNT; ++k) {
					PlayerPrefs1.SetInt(SCENE_SCORE_NAME + i + "_" + j + "_" + k, sceneScore[i, j, k]);
				}
			}
		}
	}

	#endregion


	#region SoundOrMusicOption
	public static bool readSound() {
		// Only a stored 1 means on, and the default 1 makes sound on before anything is stored.
		return isSounding = PlayerPrefs1.GetInt (SOUND_NAME, SOUND_DEFAULT_VALUE) == 1;//default is sound
	}

	public static bool saveSound(bool newSound) {
		isSounding = newSound;
		PlayerPrefs1.SetInt (SOUND_NAME, isSounding ? 1 : 0);
		return isSounding;
	}

	public static bool readMusic() {
		return isMusicing = PlayerPrefs1.GetInt(MUSIC_NAME, MUSIC_DEFAULT_VALUE) == 1;//default is music
	}

	public static bool saveMusic(bool newMusic) {
		isMusicing = newMusic;
		PlayerPrefs1.SetInt (MUSIC_NAME, isMusicing ? 1 : 0);
		return isMusicing;
	}
	#endregion

	#region StartGame
	public static bool readFirstInGame() {
		// The default 1 reads as true, so a new store or one reset by clearData counts as a first
		// start.
		return isFirstStartGame = PlayerPrefs1.GetInt(FIRST_START_GAME, FIRST_START_GAME_DEFAULT_VALUE) == 1;
	}

	public static void saveFirstInGameFalse() {
		isFirstStartGame = false;
		PlayerPrefs1.SetInt (FIRST_START_GAME, 0);
		PlayerPrefs1.Flush ();
	}


	/// <summary>
	/// Direct pass-throughs to the store by key; they touch none of the cached fields.
	/// </summary>
	public static int GetInt(string name) {
		return PlayerPrefs1.GetInt(name);
	}
	
	public static void SetInt(string name, int value) {
		PlayerPrefs1.SetInt(name, value);
	}
	
	public static bool GetBool(string name) {
		return PlayerPrefs1.GetBool(name);
	}
	
	public static void SetBool(string name, bool value) {
		PlayerPrefs1.SetBool(name, value);
	}
	#endregion

	#region NewMethod
	public static int readNewMethod() {
		newMethod = PlayerPrefs1.GetInt (NEW_CONTROLE_METHOD, NEW_CONTROLE_METHOD_DELFAUT_VALUE);
		// 0 means undecided: the activity's internalCheckIsNewUser answer becomes 1 (true) or 2
		// (false), which is saved and flushed, so the native query runs once per store; after
		// clearData it runs again through init.
		if (newMethod == NEW_CONTROLE_METHOD_DELFAUT_VALUE) {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

			if(currentActivity.Call<bool>("internalCheckIsNewUser")){
				newMethod = NEW_CONTROLE_METHOD_TURE;
			}
			else{
				newMethod = NEW_CONTROLE_METHOD_FALSE;
			}
			saveNewMethod();
			saveData();
		} 
		return newMethod;
	}

	public static void saveNewMethod() {
		PlayerPrefs1.SetInt (NEW_CONTROLE_METHOD, newMethod);
	}
	#endregion 
}
