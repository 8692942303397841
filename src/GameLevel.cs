/*
 * Holds the level numbers passed to Application.LoadLevel, the current and next level, and
 * constants for score and time thresholds, with helpers that map indexes onto them.
 */
using UnityEngine;

public class GameLevel {
    public static int level = 0;
	/// <summary>
	/// Set by the start menu's button handlers and copied into level just before the load.
	/// </summary>
	public static int newLevel;

    public const int GAME_LEVEL_START = 0;
    public const int GAME_LEVEL_NEW_GAME = 1;
    public const int GAME_LEVEL_OPTION = 2;
    public const int GAME_LEVEL_LIST = 3;

	//the scene number that playing;
	public const int PLAY_SCENE_NUMBER = 4;
    public const int GAME_LEVEL_SCENES = 4;
    /// <summary>
    /// Play scenes are levels 4 to 7; GameData subtracts GAME_LEVEL_SCENE_1 to get table slots 0 to
    /// 3.
    /// </summary>
    public const int GAME_LEVEL_SCENE_1 = 4;
    public const int GAME_LEVEL_SCENE_2 = 5;
    public const int GAME_LEVEL_SCENE_3 = 6;
    public const int GAME_LEVEL_SCENE_4 = 7;

    //score to unlock the career scene
    public const int UNLOCK_CAREER_SCENE_0 = 40000;    
    public const int UNLOCK_CAREER_SCENE_1 = 120000;    
    public const int UNLOCK_CAREER_SCENE_2 = 240000;    
    public const int UNLOCK_CAREER_SCENE_3 = 360000;
    public const int UNLOCK_CAREER_SCENE_4 = 480000; 
    
    //time to unlock the challenge scene
    public const int UNLCOK_TIME_SCENE_0 = 32000;    
    public const int UNLCOK_TIME_SCENE_1 = 40000;    
    public const int UNLCOK_TIME_SCENE_2 = 48000;    
    public const int UNLCOK_TIME_SCENE_3 = 56000;
    public const int UNLCOK_TIME_SCENE_4 = 64000; 
    
    /// <summary>
    /// Maps index 0 to 4 onto the UNLCOK_TIME_SCENE thresholds; any other index returns 0.
    /// </summary>
    public static int timeUnlockScore(int index) {
		switch (index) {
	
		    case 0:
			    return UNLCOK_TIME_SCENE_0;

		    case 1:
			    return UNLCOK_TIME_SCENE_1;

		    case 2:
			    return UNLCOK_TIME_SCENE_2;

		    case 3:
			    return UNLCOK_TIME_SCENE_3;
            case 4:
                return UNLCOK_TIME_SCENE_4;
            default:
                return 0;
		}
	}

	public static void backToStart() {
		Application.LoadLevel (GAME_LEVEL_START);
	}

	public static int getSceneIndex(int curIndex) {
		// Wraps an index onto 0 to 3: -1 gives 3 and 4 gives 0; below -4 the result stays
		// negative.
		return (curIndex + PLAY_SCENE_NUMBER) % PLAY_SCENE_NUMBER;
	}

    public static bool isTutorial = false;
}
