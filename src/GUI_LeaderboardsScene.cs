/*
 * Runs a touch-driven leaderboard menu as a state machine. Update handles the first touch or the
 * Escape key only in DISPLAY, SCENE_SELECT and LISTING. Each transition sets MOVE_IN or MOVE_OUT,
 * plays clips, and starts a coroutine that sets the next settled state after a fixed wait. Career
 * and challenge lead to four scene buttons, then to a score list; statistics opens its list
 * directly; Back walks the chain in reverse or loads GameLevel.newLevel. A static time stamp lets
 * a newer transition silence older pending coroutines. Awake builds every button clip from the
 * inspector curves.
 */
using UnityEngine;
using System.Collections;

public class GUI_LeaderboardsScene : MonoBehaviour {
	// define
	private const float LEADER_BOARD_BUTTONS_MOVE_IN_DURYING_TIME = 1.0f;
	private const float LEADER_BOARD_BUTTONS_MOVE_OUT_DURYING_TIME = 1.0f;
	private const float LEADER_BOARD_SCENE_BUTTON_MOVE_OUT_DURING_TIME = 1.0f;
	private const float LEADER_BOARD_LIST_MOVE_IN_DURING_TIME = 0.67f;
	private const float LEADER_BOARD_LIST_MOVE_OUT_DURING_TIME = 0.67f;

	/// <summary>
	/// Vertical spacing of list bars in world units. listInfo multiplies it by the bar count: 10
	/// text bars give 10 × 0.105 = 1.05.
	/// </summary>
	private const float LEADER_BOARD_LIST_TEXT_BAR_STEP = 0.105f;
	private const float LEADER_BOARD_LIST_ACHIEVEMENT_BAR_STEP = 0.225f;
	
	/// <summary>
	/// Rows in the career and challenge lists; row i shows the score for rank i+1.
	/// </summary>
	private const int LEADER_BOARD_LIST_TEXT_COUNT = 10;
	private const int LEADER_BOARD_LIST_ACHIEVEMENT_COUNT = 4;

	/// <summary>
	/// Visible height of the list window, subtracted in listInfo. For example, 1.05 − 0.93 leaves
	/// 0.12 units of scroll for ten text bars.
	/// </summary>
	private const float LEADER_BOARD_LIST_HEIGHT = 0.93f;

	/// <summary>
	/// Array sizes for careerScoreLists and challengeScoreLists. The fill loops in listMoveIn run
	/// to LEADER_BOARD_LIST_TEXT_COUNT, which is also 10.
	/// </summary>
	private const int LEADER_BOARD_LIST_CAREER_TEXT_COUNT = 10;
	private const int LEADER_BOARD_LIST_CHALLENGE_TEXT_COUNT = 10;

	// public parameter
	public GameObject BT_Career;
	public GameObject BT_Challenge;
	public GameObject BT_Statistics;

	/// <summary>
	/// Pressed flags, passed by ref to buttonBehaviour. One is set when a touch enters its button
	/// and cleared on release or exit. They are static, so they outlive the scene object;
	/// buttonMoveIn clears them on every entry.
	/// </summary>
	static private bool CareerPressed = false;
	static private bool ChallengePressed = false;
	static private bool AchievementsPressed = false;
	static private bool StatisticsPressed = false;

	/// <summary>
	/// Deactivated in Start and re-enabled by both scene-button move-in methods.
	/// </summary>
	public GameObject SceneButtonContainer;
	public GameObject BT_Back;
	/// <summary>
	/// Swapped on BT_Back's GUITexture by backPress, backNormal and backClick; Back has no clips.
	/// </summary>
	public Texture TT_Back_Normal;
	public Texture TT_Back_Pressed;

	static private bool BackPressed = false;
	
	/// <summary>
	/// The lists object plays "lists_move_in"/"lists_move_out". listsContainer is what scrolls.
	/// listArea is the rectangle that stops coasting on touch. The four list_ objects parent the
	/// bars instantiated in listMoveIn.
	/// </summary>
	public GameObject lists;
	public GameObject listsContainer;
	public GameObject listArea;
	public GameObject list_Career;
	public GameObject list_Challenge;
	public GameObject list_Achievment;
	public GameObject list_Statistics;

	/// <summary>
	/// PF_List_Bar must carry a ListBar component and PF_Achievement_Bar an AchievementBar, since
	/// listMoveIn calls GetComponent on each copy.
	/// </summary>
	public GameObject PF_List_Bar;
	public GameObject PF_Achievement_Bar;

	/// <summary>
	/// Horizontal offset from the button's start x. The button starts 1 unit left, reaches rest at
	/// 0.583 s, dips back 0.09 and settles at 0.833 s.
	/// </summary>
	public AnimationCurve AC_BT_moveInCurve = new AnimationCurve (
		new Keyframe (0.0f, -1.0f), 
			new Keyframe (0.3333333f, -0.648f), 
			new Keyframe (0.5833333f, 0.0f), 
			new Keyframe (0.6999999f, -0.09f), 
			new Keyframe (0.8333333f, 0.0f)
	);
	/// <summary>
	/// Slides the button 1 unit left over 0.667 s.
	/// </summary>
	public AnimationCurve AC_BT_moveOutCurve = new AnimationCurve(
		new Keyframe(0.0f, 0.0f),
		new Keyframe(0.6666666f, -1.0f)
	);
	/// <summary>
	/// packageButtonAnimation builds the "_press" clip from this curve: a 0.05 shift right over 1/6
	/// s.
	/// </summary>
	public AnimationCurve AC_BT_clickCurve = new AnimationCurve(
		new Keyframe(0.0f, 0.0f),
		new Keyframe(0.16666666f, 0.05f)
	);
	/// <summary>
	/// packageButtonAnimation builds the "_click" clip from this curve, returning from the 0.05
	/// offset to rest.
	/// </summary>
	public AnimationCurve AC_BT_pressCurve = new AnimationCurve(
		new Keyframe(0.0f, 0.05f),
		new Keyframe(0.16666666f, 0.0f)
	);
	/// <summary>
	/// Scene buttons and their touch rectangles, paired by index. Index i is handled by the
	/// Scene(i+1)Click method.
	/// </summary>
	public GameObject[] BT_Scene = new GameObject[4];
	public GameObject[] BT_SceneArea = new GameObject[4];
	/// <summary>
	/// Scene button curves. Left move-in starts 1 unit left and right move-in 1 unit right; the
	/// move-outs mirror them, all over 0.667 s. packageSceneButtonAnimation reads only the first
	/// two keys of each.
	/// </summary>
	public AnimationCurve AC_BT_Scene_Left_MoveInCurve = new AnimationCurve(
		new Keyframe(0.0f, -1.0f)
		,new Keyframe(0.6666666f, 0.0f)
	);
	public AnimationCurve AC_BT_Scene_Right_MoveInCurve = new AnimationCurve(
		new Keyframe(0.0f, 1.0f), 
		new Keyframe(0.6666666f, 0.0f)
	);
	public AnimationCurve AC_BT_Scene_Left_MoveOutCurve = new AnimationCurve(
		new Keyframe(0.0f, 0.0f), 
		new Keyframe(0.6666666f, -1.0f)
	);
	public AnimationCurve AC_BT_Scene_Right_MoveOutCurve = new AnimationCurve(
		new Keyframe(0.0f, 0.0f), 
		new Keyframe(0.6666666f, 1.0f)
	);
	/// <summary>
	/// Pressed flag per scene button, cleared on every scene-button move-in.
	/// </summary>
	static private bool[] ScenePressed = new bool[4];
	/// <summary>
	/// Bumped in Start and listMoveOut. Each delay coroutine captures it at start and acts only if
	/// it is unchanged when the wait ends. For example, after listMoveOut raises it from 4 to 5, a
	/// listMoveInDelay holding 4 no longer sets LISTING.
	/// </summary>
	static private int leaderBoardsTimeStamp = 0;
	/// <summary>
	/// Converts touch pixels to world units: a drag of 0.526 × Screen.height pixels moves the list
	/// one unit, so 526 px on a 1000-pixel-high screen gives 1.0. As a static initializer, it is
	/// computed once for the type.
	/// </summary>
	static private float LIST_SCREEN_COEFICIENT = 1.0f / (Screen.height * 0.526f);
	/// <summary>
	/// Velocities are world units per frame. Below MIN, coasting snaps to zero; listFlick caps
	/// velocity at MAX.
	/// </summary>
	static private float MIN_LIST_VELOCITY = 0.0005f;
	static private float MAX_LIST_VELOCITY = 0.1f;
	static private float BACK_COEFICIENT = 0.5f * LIST_SCREEN_COEFICIENT;
	/// <summary>
	/// Per-frame deceleration. Above 0.05 the smaller 0.0003 step is used, so fast flicks coast
	/// longer. From the 0.1 cap it takes about 167 frames to fall to 0.05, then 50 frames at 0.001
	/// to stop.
	/// </summary>
	static private float HIGH_SPEED_MOVE = 0.05f;
	static private float HIGH_SPEED_ACCELERATE = 0.0003f;
	static private float LOW_SPEED_ACCELERATE = 0.001f;

	/// <summary>
	/// Select the table GameData.getScore reads for career and challenge rows. scoreMode is set by
	/// careerClick/challengeClick and scoreIndex by the SceneNClick methods.
	/// </summary>
	private int scoreMode = GameMode.MODE_CAREER;
	private int scoreIndex = 0;

	/// <summary>
	/// Current phase; Update dispatches on it and only the three settled states read input.
	/// </summary>
	private LeaderBoardsState state = LeaderBoardsState.WAIT;

	private AudioControler CT_audio;

	/// <summary>
	/// Picks which list listMoveIn opens and where buttonMoveOut and listMoveOut lead.
	/// </summary>
	private LeaderBoardsListIndex listIndex;

	/// <summary>
	/// Set by the scene-button move-out methods. sceneButtonMoveOutDelay uses it to end in LISTING
	/// (left, toward a list) or DISPLAY (right, back to the main buttons).
	/// </summary>
	private bool isSceneButtonMoveLeft = false;

	/// <summary>
	/// Scroll state. listMinPos and listMaxPos bound the container's y, set by listInfo. listCount
	/// is the number of bars of the list last built.
	/// </summary>
	private float listVelocity = 0;
	private float listAccelerate = 0;
	private float listTopPos = 0;
	private float listBottomPos = 0;
	private float listMinPos = 0;
	private float listMaxPos = 0;
	private int listCount = 0;

	/// <summary>
	/// True while a finger holds the list; listUpdate then skips the coasting step but still
	/// clamps. listDeltaPos keeps the last Moved delta for listFlick.
	/// </summary>
	private bool listHolding = false;
	private Vector2 listDeltaPos;
	private float listDeltaTime;
	private Vector3 tmpListPos;

	// for android
	private AndroidJavaClass jc;
	private AndroidJavaObject currentActivity;

	/// <summary>
	/// Copied from state each frame; being public, it shows in the inspector.
	/// </summary>
	public LeaderBoardsState tmpState;
	
	/// <summary>
	/// Career rows are kept so later visits only rewrite values. The static flag records that they
	/// exist, and initList resets it.
	/// </summary>
	public GameObject[] careerScoreLists = new GameObject[LEADER_BOARD_LIST_CAREER_TEXT_COUNT];
	static private bool careerListCreate = false;
	public GameObject[] challengeScoreLists = new GameObject[LEADER_BOARD_LIST_CHALLENGE_TEXT_COUNT];
	static private bool challengeListCreate = false;

	/// <summary>
	/// Achievement and statistics bars are not kept. These flags only stop a second build, so their
	/// text stays as built on the first opening after Start.
	/// </summary>
	static private bool achievementListCreate = false;
	static private bool statisticsListCreate = false;
	
	/// <summary>
	/// WAIT, MOVE_IN and MOVE_OUT ignore input. DISPLAY shows the main buttons, SCENE_SELECT the
	/// scene buttons, and LISTING a scrolling list.
	/// </summary>
	public enum LeaderBoardsState {
		WAIT,
		MOVE_IN,
		DISPLAY,
		SCENE_SELECT,
		LISTING,
		MOVE_OUT,
	}

	public enum LeaderBoardsListIndex {
		CAREER,
		CHALLENGE,
		ACHIEVEMENTS,
		STATISTICS,
	}
	/// <summary>
	/// Static parallel tables indexed by achievement or statistic number, refilled from GameData by
	/// init on each Start.
	/// </summary>
	private class ListInfomation {
		public static string[] achievement_titles = new string[GameData.ACHIVEMENT_TYPE_COUNT];
		public static string[] achievement_discription0 = new string[GameData.ACHIVEMENT_TYPE_COUNT];
		public static string[] achievement_discription1 = new string[GameData.ACHIVEMENT_TYPE_COUNT];
		public static string[] achievement_score = new string[GameData.ACHIVEMENT_TYPE_COUNT];
		/// <summary>
		/// Copied from GameData.achivements; listMoveIn passes its negation to
		/// AchievementBar.setMask.
		/// </summary>
		public static bool[] achievement_mask = new bool[GameData.ACHIVEMENT_TYPE_COUNT];
		public static string[] statistics_discription = new string[GameData.STATISTICS_TYPE_COUNT];
		public static string[] statistics_score = new string[GameData.STATISTICS_TYPE_COUNT];
		/// <summary>
		/// Fills achievement entries 0 to 16 and statistics entries 0 to 8 by hand. The arrays are
		/// sized by GameData's counts, and listMoveIn reads every entry up to those lengths.
		/// </summary>
		public static void init() {
			achievement_titles[0] = "Long Shot";
			achievement_discription0[0] = "Drive the ball further than 200 yds";
			achievement_discription1[0] = "in any mode.";
			achievement_score[0] = "10";
			achievement_mask[0] = GameData.achivements[0];
			
			achievement_titles[1] = "First Pot of Gold!";
			achievement_discription0[1] = "Score your first shot.";
			achievement_discription1[1] = "";
			achievement_score[1] = "10";
			achievement_mask[1] = GameData.achivements[1];
			
			achievement_titles[2] = "Top Scorer";
			achievement_discription0[2] = "Earn over 45000 points for";
			achievement_discription1[2] = "a single shot.";
			achievement_score[2] = "50";
			achievement_mask[2] = GameData.achivements[2];
			
			achievement_titles[3] = "Five Serial";
			achievement_discription0[3] = "Score four hole-in-ones in a row";
			achievement_discription1[3] = "(in any mode).";
			achievement_score[3] = "30";
			achievement_mask[3] = GameData.achivements[3];
			
			achievement_titles[4] = "Longer! Better!";
			achievement_discription0[4] = "Score 10 shots in a row.";
			achievement_discription1[4] = "";
			achievement_score[4] = "20";
			achievement_mask[4] = GameData.achivements[4];
			
			achievement_titles[5] = "Every Shot Tells (Career)";
			achievement_discription0[5] = "Score every shot (in Career mode).";
			achievement_discription1[5] = "";
			achievement_score[5] = "35";
			achievement_mask[5] = GameData.achivements[5];
			
			achievement_titles[6] = "Way to Pro (Career)";
			achievement_discription0[6] = "Earn more than 250,000 points";
			achievement_discription1[6] = "in career mode.";
			achievement_score[6] = "30";
			achievement_mask[6] = GameData.achivements[6];
			
			achievement_titles[7] = "On the Journey (Time Attack)";
			achievement_discription0[7] = "Score 250,000 points";
			achievement_discription1[7] = "in Time Attack mode.";
			achievement_score[7] = "20";
			achievement_mask[7] = GameData.achivements[7];
			
			achievement_titles[8] = "Zathura (Time Attack)";
			achievement_discription0[8] = "Complete 100 games";
			achievement_discription1[8] = "in Time Attack mode.";
			achievement_score[8] = "50";
			achievement_mask[8] = GameData.achivements[8];
			
			achievement_titles[9] = "Time Traveler (Time Attack)";
			achievement_discription0[9] = "Score over 2500,000 points";
			achievement_discription1[9] = "in Time Attack mode.";
			achievement_score[9] = "30";
			achievement_mask[9] = GameData.achivements[9];
			
			achievement_titles[10] = "Being Legend(Time Attack)";
			achievement_discription0[10] = "Score over 750,000 points on each";
			achievement_discription1[10] = "of the Time Attack courses.";
			achievement_score[10] = "40";
			achievement_mask[10] = GameData.achivements[10];
			
			achievement_titles[11] = "Hey! Big Hero (Time Attack)";
			achievement_discription0[11] = "Score 1000,000 points on each of";
			achievement_discription1[11] = "the Time Attack courses.";
			achievement_score[11] = "50";
			achievement_mask[11] = GameData.achivements[11];
			
			achievement_titles[12] = "Narrow Escape(Time Attack)";
			achievement_discription0[12] = "Timer runs to 0 but goes back to";
			achievement_discription1[12] = "20 seconds.";
			achievement_score[12] = "20";
			achievement_mask[12] = GameData.achivements[12];
			
			achievement_titles[13] = "Hydrogen Balloon";
			achievement_discription0[13] = "Spend a total of 1 hour in the air.";
			achievement_discription1[13] = "";
			achievement_score[13] = "10";
			achievement_mask[13] = GameData.achivements[13];
			
			achievement_titles[14] = "Swing! Swing!";
			achievement_discription0[14] = "Make over 1000 shots.";
			achievement_discription1[14] = "";
			achievement_score[14] = "20";
			achievement_mask[14] = GameData.achivements[14];
			
			achievement_titles[15] = "Home Rabbit Home";
			achievement_discription0[15] = "Score 100 hole-in-ones in total.";
			achievement_discription1[15] = "";
			achievement_score[15] = "30";
			achievement_mask[15] = GameData.achivements[15];
			
			achievement_titles[16] = "Dig into the Core";
			achievement_discription0[16] = "Score 100 brilliant shots in total.";
			achievement_discription1[16] = "";
			achievement_score[16] = "40";
			achievement_mask[16] = GameData.achivements[16];


			// Scores are turned into strings here, so the statistics list shows GameData as it was
			// when Start ran.
			statistics_discription[0] = "Total Shots";
			statistics_score[0] = GameData.statistics[0].ToString();

			statistics_discription[1] = "Career Record";
			statistics_score[1] = GameData.statistics[1].ToString();

			statistics_discription[2] = "Time Attack Record";
			statistics_score[2] = GameData.statistics[2].ToString();

			statistics_discription[3] = "Hole-in-Ones";
			statistics_score[3] = GameData.statistics[3].ToString();

			statistics_discription[4] = "Bulleye Shots";
			statistics_score[4] = GameData.statistics[4].ToString();

			statistics_discription[5] = "Time Spent in Air";
			statistics_score[5] = GameData.statistics[5].ToString();

			statistics_discription[6] = "Total Drive Distance";
			statistics_score[6] = GameData.statistics[6].ToString();

			statistics_discription[7] = "Furthest Drive";
			statistics_score[7] = GameData.statistics[7].ToString();

			statistics_discription[8] = "Best 1-Shot Score";
			statistics_score[8] = GameData.statistics[8].ToString();
		}
	}
	private struct AchievementInfo {
		string title;
		string discription0;
		string discription1;
		int score;
	}
	private struct StatisticsInfo {
		string discription;
		int score;
	}

	/************************** android **************************/
	void OnApplicationPause(bool pause) {
		// Unity calls this on both pause and resume. The hide call runs either way, and the null
		// check covers Awake not having obtained the activity.
		if (currentActivity != null) {
			currentActivity.Call ("internalHideFeatureIconView");
		}
	}
	/*************************************************************/

	public void setState(LeaderBoardsState newState) {
		// All state changes, immediate or delayed, go through here.
		state = newState;
	}

	/// <summary>
	/// Slides the three main buttons in and settles to DISPLAY after one second. Clearing every
	/// pressed flag first stops a press left from the previous screen from firing a click.
	/// </summary>
	private void buttonMoveIn() {
		setState(LeaderBoardsState.MOVE_IN);

		CareerPressed = false;
		ChallengePressed = false;
		AchievementsPressed = false;
		StatisticsPressed = false;
		BackPressed = false;
	
		BT_Career.animation.Play(BT_Career.name + "_move_in");
		BT_Challenge.animation.Play(BT_Challenge.name + "_move_in");
		BT_Statistics.animation.Play(BT_Statistics.name + "_move_in");

		StartCoroutine(buttonMoveInDelay(leaderBoardsTimeStamp));
	}
	/// <summary>
	/// Sets DISPLAY only if no newer transition has bumped the stamp during the wait.
	/// </summary>
	private IEnumerator buttonMoveInDelay(int timeStamp) {
		yield return new WaitForSeconds(LEADER_BOARD_BUTTONS_MOVE_IN_DURYING_TIME);
		if (timeStamp == leaderBoardsTimeStamp) {
			setState(LeaderBoardsState.DISPLAY);
		}
	}
	/// <summary>
	/// GameLevel.newLevel decides the outcome. GAME_LEVEL_START leaves the scene once the clips
	/// finish. Any other value opens the next step for listIndex at once, so it animates in while
	/// the main buttons leave.
	/// </summary>
	private void buttonMoveOut() {
		// state trans
		setState(LeaderBoardsState.MOVE_OUT);

		// play animation
		BT_Career.animation.Play(BT_Career.name + "_move_out");
		BT_Challenge.animation.Play(BT_Challenge.name + "_move_out");
		BT_Statistics.animation.Play(BT_Statistics.name + "_move_out");

		if (GameLevel.newLevel == GameLevel.GAME_LEVEL_START) {
			StartCoroutine(quitDelay(leaderBoardsTimeStamp));
		}
		else {
			switch (listIndex) {
				case LeaderBoardsListIndex.CAREER:
					sceneButtonRightMoveIn();
					break;
				case LeaderBoardsListIndex.CHALLENGE:
					sceneButtonRightMoveIn();
					break;
				case LeaderBoardsListIndex.ACHIEVEMENTS:
					listMoveIn(listIndex);
					break;
				case LeaderBoardsListIndex.STATISTICS:
					listMoveIn(listIndex);
					break;
			}
		}
	}
	private IEnumerator showListDelay(int timeStamp) {
		yield return new WaitForSeconds(LEADER_BOARD_BUTTONS_MOVE_IN_DURYING_TIME);
		if (timeStamp == leaderBoardsTimeStamp) {
			setState(LeaderBoardsState.LISTING);
		}
	}

	/// <summary>
	/// Copies newLevel into GameLevel.level before loading it, so GameLevel.level names the level
	/// just loaded.
	/// </summary>
	private IEnumerator quitDelay(int timeStamp) {
		yield return new WaitForSeconds(LEADER_BOARD_BUTTONS_MOVE_OUT_DURYING_TIME);
		if (timeStamp == leaderBoardsTimeStamp) {
			GameLevel.level = GameLevel.newLevel;
			Application.LoadLevel(GameLevel.level);
		}
	}
	
	// scene button
	void sceneButtonLeftMoveIn() {
		SceneButtonContainer.SetActiveRecursively(true);
		setState(LeaderBoardsState.MOVE_IN);
		BackPressed = false;
		for (int i=0;i<4;i++) {
			BT_Scene[i].animation.Play(BT_Scene[i].name + "_left_move_in");
			ScenePressed[i] = false;
		}
		StartCoroutine(sceneButtonMoveInDelay(leaderBoardsTimeStamp));
	}
	/// <summary>
	/// Used when arriving from the main buttons: scene buttons enter from the right.
	/// </summary>
	void sceneButtonRightMoveIn() {
		setState(LeaderBoardsState.MOVE_IN);
		SceneButtonContainer.SetActiveRecursively(true);
		BackPressed = false;
		for (int i=0;i<4;i++) {
			BT_Scene[i].animation.Play(BT_Scene[i].name + "_right_move_in");
			ScenePressed[i] = false;
		}
		StartCoroutine(sceneButtonMoveInDelay(leaderBoardsTimeStamp));
	}
	private IEnumerator sceneButtonMoveInDelay(int timeStamp) {
		yield return new WaitForSeconds(LEADER_BOARD_BUTTONS_MOVE_IN_DURYING_TIME);
		if (timeStamp == leaderBoardsTimeStamp) {
			setState(LeaderBoardsState.SCENE_SELECT);
		}
	}
	/// <summary>
	/// Scene buttons leave left while the chosen list comes in. listMoveInDelay sets LISTING at
	/// 0.67 s, and this delay sets it again at 1.0 s.
	/// </summary>
	void sceneButtonLeftMoveOut() {
		// state trans
		setState(LeaderBoardsState.MOVE_OUT);

		for (int i=0;i<4;i++) {
			BT_Scene[i].animation.Play(BT_Scene[i].name + "_left_move_out");
		}
		isSceneButtonMoveLeft = true;
		listMoveIn(listIndex);
		StartCoroutine(sceneButtonMoveOutDelay(leaderBoardsTimeStamp));
	}
	/// <summary>
	/// Scene buttons leave right while the main buttons return. Both this delay and buttonMoveIn's
	/// set DISPLAY after 1.0 s.
	/// </summary>
	void sceneButtonRightMoveOut() {
		// state trans
		setState(LeaderBoardsState.MOVE_OUT);

		for (int i=0;i<4;i++) {
			BT_Scene[i].animation.Play(BT_Scene[i].name + "_right_move_out");
		}
		isSceneButtonMoveLeft = false;
		buttonMoveIn();
		StartCoroutine(sceneButtonMoveOutDelay(leaderBoardsTimeStamp));
	}
	private IEnumerator sceneButtonMoveOutDelay(int timeStamp) {
		yield return new WaitForSeconds(LEADER_BOARD_SCENE_BUTTON_MOVE_OUT_DURING_TIME);
		if (timeStamp == leaderBoardsTimeStamp) {
			if (isSceneButtonMoveLeft) {
				setState(LeaderBoardsState.LISTING);
			}
			else {
				setState(LeaderBoardsState.DISPLAY);
			}
		}
	}
	
	// list
	void listMoveIn(LeaderBoardsListIndex index) {
		setState(LeaderBoardsState.MOVE_IN);
		lists.SetActiveRecursively(true);		
		listStop();
		listHolding = false;
		BackPressed = false;
		listsContainer.SetActiveRecursively(false);
		listsContainer.transform.localPosition = new Vector3(0.0f, 1.0f, 0.0f);
		switch (index) {
		case LeaderBoardsListIndex.CAREER:

			list_Career.SetActiveRecursively(true);
			listsContainer.transform.position = new Vector3(listsContainer.transform.position.x, listBottomPos, listsContainer.transform.position.z);
			if (!careerListCreate) {
				careerListCreate = true;
				listInfo(LEADER_BOARD_LIST_TEXT_COUNT, LEADER_BOARD_LIST_TEXT_BAR_STEP);
				for (int i=0;i<LEADER_BOARD_LIST_TEXT_COUNT;i++) {			
					// Row i sits 0.1 right of list_Career and i × 0.105 below it; for example, i =
					// 2 is 0.21 down and labelled "No.3".
					careerScoreLists[i] = Instantiate(PF_List_Bar, list_Career.transform.position + new Vector3(0.1f, -i *  LEADER_BOARD_LIST_TEXT_BAR_STEP, 0.0f), Quaternion.identity) as GameObject;
					careerScoreLists[i].transform.parent = list_Career.transform;
					careerScoreLists[i].GetComponent<ListBar>().setInfo("No." + (i+1).ToString());
					// The value is the rank-i score from the table chosen by scoreMode and
					// scoreIndex.
					careerScoreLists[i].GetComponent<ListBar>().setValue(GameData.getScore(scoreMode, scoreIndex, i).ToString());
				}
			}
			else {
				// Rows already exist, so only values are rewritten. A new scene choice between
				// visits shows the new table.
				for (int i=0;i<LEADER_BOARD_LIST_TEXT_COUNT;i++) {
					careerScoreLists[i].GetComponent<ListBar>().setValue(GameData.getScore(scoreMode, scoreIndex, i).ToString());
				}
			}
			break;
		case LeaderBoardsListIndex.CHALLENGE:
			list_Challenge.SetActiveRecursively(true);
			listsContainer.transform.position = new Vector3(listsContainer.transform.position.x, listBottomPos, listsContainer.transform.position.z);
			if (!challengeListCreate) {
				challengeListCreate = true;
				listInfo(LEADER_BOARD_LIST_TEXT_COUNT, LEADER_BOARD_LIST_TEXT_BAR_STEP);
				for (int i=0;i<LEADER_BOARD_LIST_TEXT_COUNT;i++) {			
					challengeScoreLists[i] = Instantiate(PF_List_Bar, list_Challenge.transform.position + new Vector3(0.1f, -i *  LEADER_BOARD_LIST_TEXT_BAR_STEP, 0.0f), Quaternion.identity) as GameObject;
					challengeScoreLists[i].transform.parent = list_Challenge.transform;
					challengeScoreLists[i].GetComponent<ListBar>().setInfo("No." + (i+1).ToString());
					challengeScoreLists[i].GetComponent<ListBar>().setValue(GameData.getScore(scoreMode, scoreIndex, i).ToString());
				}
			}
			else {
				for (int i=0;i<LEADER_BOARD_LIST_TEXT_COUNT;i++) {
					challengeScoreLists[i].GetComponent<ListBar>().setValue(GameData.getScore(scoreMode, scoreIndex, i).ToString());
				}
			}
			break;
		case LeaderBoardsListIndex.ACHIEVEMENTS:
			list_Achievment.SetActiveRecursively(true);
			listsContainer.transform.position = new Vector3(listsContainer.transform.position.x, listBottomPos, listsContainer.transform.position.z);
			if (!achievementListCreate) {
				achievementListCreate = true;
				// Achievement bars are 0.225 apart, one per entry of achievement_titles.
				listInfo(ListInfomation.achievement_titles.Length, LEADER_BOARD_LIST_ACHIEVEMENT_BAR_STEP);
				for (int i=0;i<listCount;i++) {
					GameObject go;
					go = Instantiate(PF_Achievement_Bar, list_Achievment.transform.position + new Vector3(0.0f, -i *  LEADER_BOARD_LIST_ACHIEVEMENT_BAR_STEP, 0.0f), Quaternion.identity) as GameObject;
					go.transform.parent = list_Achievment.transform;
					go.GetComponent<AchievementBar>().setInfo(ListInfomation.achievement_titles[i], ListInfomation.achievement_discription0[i], ListInfomation.achievement_discription1[i], ListInfomation.achievement_score[i]);
					go.GetComponent<AchievementBar>().setMask(!ListInfomation.achievement_mask[i]);
				}
			}
			break;
		case LeaderBoardsListIndex.STATISTICS:
			list_Statistics.SetActiveRecursively(true);
			listsContainer.transform.position = new Vector3(listsContainer.transform.position.x, listBottomPos, listsContainer.transform.position.z);
			if (!statisticsListCreate) {
				statisticsListCreate = true;
				// Statistics reuse the plain bar prefab and text spacing, one bar per description.
				listInfo(ListInfomation.statistics_discription.Length, LEADER_BOARD_LIST_TEXT_BAR_STEP);
				for (int i=0;i<listCount;i++) {
					GameObject go;
					go = Instantiate(PF_List_Bar, list_Statistics.transform.position + new Vector3(0.1f, -i *  LEADER_BOARD_LIST_TEXT_BAR_STEP, 0.0f), Quaternion.identity) as GameObject;
					go.transform.parent = list_Statistics.transform;
					go.GetComponent<ListBar>().setInfo(ListInfomation.statistics_discription[i]);
					go.GetComponent<ListBar>().setValue(ListInfomation.statistics_score[i]);
				}
			}
			break;
		}
		lists.animation.Play("lists_move_in");
		// Captures the current stamp; listMoveOut bumps it and so cancels this delay if Back comes
		// first.
		StartCoroutine(listMoveInDelay(leaderBoardsTimeStamp));
	}
	private IEnumerator listMoveInDelay(int timeStamp) {
		yield return new WaitForSeconds(LEADER_BOARD_LIST_MOVE_IN_DURING_TIME);
		if (timeStamp == leaderBoardsTimeStamp) {
			setState(LeaderBoardsState.LISTING);
		}
	}
	/// <summary>
	/// Career and challenge lists return to course choice, and the other lists return to the main
	/// buttons. A new stamp drops the delays still pending from the way in.
	/// </summary>
	void listMoveOut() {
		leaderBoardsTimeStamp++;
		lists.animation.Play("lists_move_out");
		setState(LeaderBoardsState.MOVE_OUT);
		if (listIndex == LeaderBoardsListIndex.CAREER || listIndex == LeaderBoardsListIndex.CHALLENGE) {
			sceneButtonLeftMoveIn();
		}
		else {
			buttonMoveIn();
		}
		StartCoroutine(listMoveOutDelay(leaderBoardsTimeStamp));
	}
	private IEnumerator listMoveOutDelay(int timeStamp) {
		yield return new WaitForSeconds(LEADER_BOARD_LIST_MOVE_OUT_DURING_TIME);
		if (timeStamp == leaderBoardsTimeStamp) {
		}
	}

	/// <summary>
	/// The sound plays on every call, but the clip starts only when not already running. The return
	/// value says whether it started; buttonBehaviour ignores it.
	/// </summary>
	private bool buttonPress(GameObject button) {
		CT_audio.playButtonPressed();
		if (!button.animation.IsPlaying(button.name + "_press")) {
			button.animation.Play(button.name + "_press");
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The scene button's own GUI_LeaderBoardsSceneButton component draws its pressed look.
	/// </summary>
	private bool sceneButtonPress(GameObject button) {
		CT_audio.playButtonPressed();
		button.GetComponent<GUI_LeaderBoardsSceneButton>().pressed();
		return true;
	}
	
	/// <summary>
	/// Acts on BT_Back whatever button is passed.
	/// </summary>
	private bool backPress(GameObject button) {
		CT_audio.playButtonPressed();
		BT_Back.guiTexture.texture = TT_Back_Pressed;
		return true;
	}
	
	/// <summary>
	/// Plays "_click", the return-to-rest clip, when a press is released off the button; sound
	/// plays only if the clip started.
	/// </summary>
	private bool buttonNormal(GameObject button) {
		if (!button.animation.IsPlaying(button.name + "_click")) {
			CT_audio.playButtonUnpressed();
			button.animation.Play(button.name + "_click");
			return true;
		}
		return false;
	}
	
	private bool sceneButtonNormal(GameObject button) {
		CT_audio.playButtonUnpressed();
		button.GetComponent<GUI_LeaderBoardsSceneButton>().normal();
		return true;
	}
	
	private bool backNormal(GameObject button) {
		CT_audio.playButtonUnpressed();
		BT_Back.guiTexture.texture = TT_Back_Normal;
		return true;
	}
	
	/// <summary>
	/// Guarded by the "_click" clip, so a release while that clip runs does nothing. newLevel is
	/// set to GAME_LEVEL_LIST, so buttonMoveOut brings in the scene buttons instead of loading a
	/// level.
	/// </summary>
	private bool careerClick() {
		if (!BT_Career.animation.IsPlaying(BT_Career.name + "_click")) {
			CT_audio.playButtonUnpressed();
			BT_Career.animation.Play(BT_Career.name + "_click");
			listIndex = LeaderBoardsListIndex.CAREER;
			GameLevel.newLevel = GameLevel.GAME_LEVEL_LIST;
			scoreMode = GameMode.MODE_CAREER;
			buttonMoveOut();
			return true;
		}
		return false;
	}

	private bool challengeClick() {
		if (!BT_Challenge.animation.IsPlaying(BT_Challenge.name + "_click")) {
			CT_audio.playButtonUnpressed();
			BT_Challenge.animation.Play(BT_Challenge.name + "_click");
			listIndex = LeaderBoardsListIndex.CHALLENGE;
			GameLevel.newLevel = GameLevel.GAME_LEVEL_LIST;
			scoreMode = GameMode.MODE_CHALLENGE;
			buttonMoveOut();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// No scoreMode is set; the statistics list reads ListInfomation, not GameData.getScore.
	/// </summary>
	private bool statisticsClick() {
		if (!BT_Statistics.animation.IsPlaying(BT_Statistics.name + "_click")) {
			CT_audio.playButtonUnpressed();
			BT_Statistics.animation.Play(BT_Statistics.name + "_click");
			listIndex = LeaderBoardsListIndex.STATISTICS;
			GameLevel.newLevel = GameLevel.GAME_LEVEL_LIST;
			buttonMoveOut();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// scoreIndex must be set before sceneButtonLeftMoveOut, because that calls listMoveIn, which
	/// reads it to fill the rows.
	/// </summary>
	private bool Scene1Click() {
		CT_audio.playButtonUnpressed();
		BT_Scene[0].GetComponent<GUI_LeaderBoardsSceneButton>().click();
		scoreIndex = GameLevel.GAME_LEVEL_SCENE_1;
		sceneButtonLeftMoveOut();
		return true;
	}
	private bool Scene2Click() {
		CT_audio.playButtonUnpressed();
		BT_Scene[1].GetComponent<GUI_LeaderBoardsSceneButton>().click();
		scoreIndex = GameLevel.GAME_LEVEL_SCENE_2;
		sceneButtonLeftMoveOut();
		return true;
	}
	private bool Scene3Click() {
		CT_audio.playButtonUnpressed();
		BT_Scene[2].GetComponent<GUI_LeaderBoardsSceneButton>().click();
		scoreIndex = GameLevel.GAME_LEVEL_SCENE_3;
		sceneButtonLeftMoveOut();
		return true;
	}
	private bool Scene4Click() {
		CT_audio.playButtonUnpressed();
		BT_Scene[3].GetComponent<GUI_LeaderBoardsSceneButton>().click();
		scoreIndex = GameLevel.GAME_LEVEL_SCENE_4;
		sceneButtonLeftMoveOut();
		return true;
	}
	
	/// <summary>
	/// What Back does depends on the state at release. In DISPLAY it leaves the scene, in
	/// SCENE_SELECT it returns to the main buttons, and in LISTING it calls listMoveOut. Other
	/// states fall through with no change.
	/// </summary>
	private bool backClick() {
		CT_audio.playButtonUnpressed();
		switch (state) {
		case LeaderBoardsState.DISPLAY:
			BT_Back.guiTexture.texture = TT_Back_Normal;
			GameLevel.newLevel = GameLevel.GAME_LEVEL_START;
			currentActivity.Call ("internalHideFeatureView");
			buttonMoveOut();
			break;
		case LeaderBoardsState.SCENE_SELECT:
			BT_Back.guiTexture.texture = TT_Back_Normal;
			GameLevel.newLevel = GameLevel.GAME_LEVEL_LIST;
			sceneButtonRightMoveOut();
			break;
		case LeaderBoardsState.LISTING:
			BT_Back.guiTexture.texture = TT_Back_Normal;
			GameLevel.newLevel = GameLevel.GAME_LEVEL_LIST;
			listMoveOut();
			break;
		}
		return true;
	}

	/// <summary>
	/// Callbacks let one touch routine drive the main, scene and Back buttons.
	/// </summary>
	delegate bool PressMethod(GameObject button);
	delegate bool NormalMethod(GameObject button);
	delegate bool ClickMethod();
	/// <summary>
	/// Tracks one button against the first touch each frame. Began or Moved inside presses it once.
	/// Ended inside while pressed clicks it. Any touch outside while pressed restores it.
	/// Stationary touches change nothing, so holding keeps the press.
	/// </summary>
	private void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click) {
		if (inArea(touch, button)) {
			switch (touch.phase) {
			case TouchPhase.Began:
				if (!pressedFlag) {
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Moved:
				if (!pressedFlag) {
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Ended:
				if (pressedFlag) {
					pressedFlag = false;
					click();
				}
				break;
			}
		}
		else {
			if (pressedFlag) {
				pressedFlag = false;
				normal(button);
			}
		}
	}
	/// <summary>
	/// Same as buttonBehaviour, except the hit test uses a separate area object while press and
	/// normal act on the button.
	/// </summary>
	private void buttonAreaBehaviour(Touch touch, GameObject button, GameObject buttonArea, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click) {
		if (inArea(touch, buttonArea)) {
			switch (touch.phase) {
			case TouchPhase.Began:
				if (!pressedFlag) {
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Moved:
				if (!pressedFlag) {
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Ended:
				if (pressedFlag) {
					pressedFlag = false;
					click();
				}
				break;
			}
		}
		else {
			if (pressedFlag) {
				pressedFlag = false;
				normal(button);
			}
		}
	}
	/// <summary>
	/// Must run before any clip is played; Awake runs before Start, where buttonMoveIn plays the
	/// first ones. The index staggers each button.
	/// </summary>
	private void packageAnimation () {
		packageButtonAnimation(BT_Career, 0);
		packageButtonAnimation(BT_Challenge, 1);
		packageButtonAnimation(BT_Statistics, 2);
		for (int i = 0 ; i < 4 ; i++) {
			packageSceneButtonAnimation(BT_Scene[i], i);
		}
	}
	/// <summary>
	/// Each x curve is a template value plus the button's current x; y and z are held by a single
	/// key. The move clips start index × 1/12 s late: index 2 starts 0.167 s late and ends at 0.833
	/// + 0.167 = 1.0 s, matching the one-second wait.
	/// </summary>
	private void packageButtonAnimation (GameObject button, int index) {
		AnimationClip clip = new AnimationClip();
		AnimationCurve curveX;

		AnimationCurve curveY = new AnimationCurve (
			new Keyframe (0.0f,  button.transform.position.y)
		);
		AnimationCurve curveZ = new AnimationCurve (
			new Keyframe (0.0f,  button.transform.position.z)
		);
		
		float MOVE_DELAY = 0.08333333f;
		
		curveX = new AnimationCurve ();
		for (int i = 0 ; i < AC_BT_moveInCurve.length ; i++) {
			// For a button at x = 0.5 with index 1, the first key is (0.083, −0.5) and the last is
			// (0.917, 0.5).
			curveX.AddKey(new Keyframe (AC_BT_moveInCurve.keys[i].time + index * MOVE_DELAY, AC_BT_moveInCurve.keys[i].value + button.transform.position.x));
		}
		clip.ClearCurves();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_move_in");
		
		curveX = new AnimationCurve ();
		for (int i = 0 ; i < AC_BT_moveOutCurve.length ; i++) {
			curveX.AddKey(new Keyframe (AC_BT_moveOutCurve.keys[i].time + index * MOVE_DELAY, AC_BT_moveOutCurve.keys[i].value + button.transform.position.x));
		}
		clip.ClearCurves();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_move_out");
		
		curveX = new AnimationCurve ();
		for (int i = 0 ; i < AC_BT_clickCurve.length ; i++) {
			curveX.AddKey(new Keyframe (AC_BT_clickCurve.keys[i].time, AC_BT_clickCurve.keys[i].value + button.transform.position.x));
		}
		clip.ClearCurves();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_press");
		
		curveX = new AnimationCurve ();
		for (int i = 0 ; i < AC_BT_pressCurve.length ; i++) {
			curveX.AddKey(new Keyframe (AC_BT_pressCurve.keys[i].time, AC_BT_pressCurve.keys[i].value + button.transform.position.x));
		}
		clip.ClearCurves();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_click");

	}
	/// <summary>
	/// Builds two-key x curves for the four scene-button clips. Keyframe tangents are given
	/// explicitly: 2.0 into the end of each move-in and −2.0 out of the start of each move-out.
	/// Every clip is shifted by the same index stagger as the main buttons.
	/// </summary>
	public void packageSceneButtonAnimation (GameObject button, int index) {
		AnimationClip clip = new AnimationClip();
		AnimationCurve curveX;
		AnimationCurve curveY = new AnimationCurve (
			new Keyframe (0.0f,  button.transform.position.y)
		);
		AnimationCurve curveZ = new AnimationCurve (
			new Keyframe (0.0f,  button.transform.position.z)
		);
		
		float MOVE_DELAY = 0.08333333f;	
	
		curveX = new AnimationCurve ();
		// For index 3 at x = 0.2, the keys are (0.25, −0.8) and (0.917, 0.2).
		curveX.AddKey(new Keyframe (AC_BT_Scene_Left_MoveInCurve.keys[0].time + index * MOVE_DELAY, AC_BT_Scene_Left_MoveInCurve.keys[0].value + button.transform.position.x, 0.0f, 0.0f));
		curveX.AddKey(new Keyframe (AC_BT_Scene_Left_MoveInCurve.keys[1].time + index * MOVE_DELAY, AC_BT_Scene_Left_MoveInCurve.keys[1].value + button.transform.position.x, 2.0f, 0.0f));
		clip.ClearCurves();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_left_move_in");
		
		curveX = new AnimationCurve ();
		curveX.AddKey(new Keyframe (AC_BT_Scene_Left_MoveOutCurve.keys[0].time + index * MOVE_DELAY, AC_BT_Scene_Left_MoveOutCurve.keys[0].value + button.transform.position.x, 0.0f, -2.0f));
		curveX.AddKey(new Keyframe (AC_BT_Scene_Left_MoveOutCurve.keys[1].time + index * MOVE_DELAY, AC_BT_Scene_Left_MoveOutCurve.keys[1].value + button.transform.position.x, 0.0f, 0.0f));
		clip.ClearCurves();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_left_move_out");
		
		curveX = new AnimationCurve ();
		curveX.AddKey(new Keyframe (AC_BT_Scene_Right_MoveInCurve.keys[0].time + index * MOVE_DELAY, AC_BT_Scene_Right_MoveInCurve.keys[0].value + button.transform.position.x, 0.0f, 0.0f));
		curveX.AddKey(new Keyframe (AC_BT_Scene_Right_MoveInCurve.keys[1].time + index * MOVE_DELAY, AC_BT_Scene_Right_MoveInCurve.keys[1].value + button.transform.position.x, 2.0f, 0.0f));
		clip.ClearCurves();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_right_move_in");
		
		curveX = new AnimationCurve ();
		curveX.AddKey(new Keyframe (AC_BT_Scene_Right_MoveOutCurve.keys[0].time + index * MOVE_DELAY, AC_BT_Scene_Right_MoveOutCurve.keys[0].value + button.transform.position.x, 0.0f, -2.0f));
		curveX.AddKey(new Keyframe (AC_BT_Scene_Right_MoveOutCurve.keys[1].time + index * MOVE_DELAY, AC_BT_Scene_Right_MoveOutCurve.keys[1].value + button.transform.position.x, 0.0f, 0.0f));
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curveX);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curveY);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curveZ);
		button.animation.AddClip(clip, button.name + "_right_move_out");
		
		// Applies to all clips on this button, so each one plays once and stops.
		button.animation.wrapMode = WrapMode.Once;
	}

	/// <summary>
	/// Tests the touch against the object's GUITexture screen rectangle in pixels. The bounds are
	/// strict, so a touch exactly on an edge counts as outside. The object must have a GUITexture.
	/// </summary>
	private bool inArea(Touch touch, GameObject mArea) {
		return ((touch.position.x > mArea.guiTexture.GetScreenRect().xMin) && (touch.position.x < mArea.guiTexture.GetScreenRect().xMax) && (touch.position.y > mArea.guiTexture.GetScreenRect().yMin) && (touch.position.y < mArea.guiTexture.GetScreenRect().yMax));
	}

	/// <summary>
	/// Records the bar count and the y range the container may scroll. Ten text bars give max = 10
	/// × 0.105 − 0.93 = 0.12.
	/// </summary>
	private void listInfo(int count, float listBarStep) {
		listCount = count;
		listMinPos = 0.0f;
		listMaxPos = listBarStep * count - LEADER_BOARD_LIST_HEIGHT;
	}
	/// <summary>
	/// Moves the container by the drag, converted from pixels to units. Nothing is clamped here;
	/// listUpdate does that on the next frame, since it runs before input in Update.
	/// </summary>
	private void listMove(float distance) {
		distance = distance * LIST_SCREEN_COEFICIENT;
		listsContainer.transform.position = new Vector3(listsContainer.transform.position.x, listsContainer.transform.position.y + distance, listsContainer.transform.position.z);
	}
	/// <summary>
	/// Marks the list as held and drops all motion; called when a touch begins inside listArea.
	/// </summary>
	private void listStop() {
		listHolding = true;
		listVelocity = 0;
		listAccelerate = 0;
		listDeltaPos = Vector2.zero;
	}
	/// <summary>
	/// Takes the last frame's drag as the coasting velocity. On a 1000-pixel screen, a 30 px delta
	/// gives 30 / 526 ≈ 0.057 units per frame, under the 0.1 cap.
	/// </summary>
	private void listFlick() {
		listHolding = false;
		listVelocity = listDeltaPos.y * LIST_SCREEN_COEFICIENT;
		if (listVelocity > MAX_LIST_VELOCITY) {
			listVelocity = MAX_LIST_VELOCITY;
		}
	}
	/// <summary>
	/// Runs each LISTING frame. When not held, it moves the velocity toward zero by a fixed step
	/// per frame, not scaled by frame time, snaps it to zero below 0.0005, and adds it to y. Both
	/// paths then clamp to the bounds. For example, 0.002 becomes 0.001, then 0, over two frames.
	/// </summary>
	private void listUpdate() {
		tmpListPos = listsContainer.transform.position; 
		if (!listHolding) {
			if (listVelocity > HIGH_SPEED_MOVE) {
				listAccelerate = HIGH_SPEED_ACCELERATE;
			}
			else {
				listAccelerate = LOW_SPEED_ACCELERATE;
			}

			if (listVelocity < 0) {
				listVelocity += listAccelerate;
			}
			else if (listVelocity > 0) {
				listVelocity -= listAccelerate;
			}
			if (Mathf.Abs(listVelocity)  < MIN_LIST_VELOCITY) {
				listVelocity = 0;
			}
			tmpListPos.y += listVelocity;
		}
		// Clamping runs even while held, so dragging cannot carry the list past either bound for
		// more than a frame.
		if (tmpListPos.y < listMinPos) {
			tmpListPos.y = listMinPos;
		}
		else if (tmpListPos.y > listMaxPos) {
			tmpListPos.y = listMaxPos;
		}
		listsContainer.transform.position = tmpListPos;
	}
	/// <summary>
	/// Calls into the Android activity before building the button clips.
	/// </summary>
	private void Awake() {
		// for android
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("internalShowFeatureView");

		// then package animation
		packageAnimation();
	}
	/// <summary>
	/// Bumps the static stamp so no delay captured before this point can act. ListInfomation is
	/// filled before any list is built. initList clears bars and resets the static creation flags,
	/// which would otherwise skip building in a reloaded scene. Scene buttons stay hidden until
	/// needed.
	/// </summary>
	private void Start () {
		CT_audio = gameObject.GetComponent<AudioControler>();
		CT_audio.playBackground();
		leaderBoardsTimeStamp++;
		ListInfomation.init();
		buttonMoveIn();
		initList();
		SceneButtonContainer.SetActiveRecursively(false);
		
	}
	/// <summary>
	/// Removes all instantiated bars under the four lists and marks every list as unbuilt, so the
	/// next listMoveIn recreates them.
	/// </summary>
	void initList() {
		foreach (Transform child in list_Career.transform) {
			DestroyImmediate(child.gameObject);
		}

		foreach (Transform child in list_Challenge.transform) {
			DestroyImmediate(child.gameObject);
		}

		foreach (Transform child in list_Achievment.transform) {
			DestroyImmediate(child.gameObject);
		}

		foreach (Transform child in list_Statistics.transform) {
			DestroyImmediate(child.gameObject);
		}

		careerListCreate = false;
		challengeListCreate = false;
		achievementListCreate = false;
		statisticsListCreate = false;
	}
	/// <summary>
	/// Only the first touch is read. In Unity, KeyCode.Escape also reports the Android back key.
	/// </summary>
	void Update () {
		tmpState = state;
		switch (state) {
		case LeaderBoardsState.WAIT:

			break;
		case LeaderBoardsState.MOVE_IN:

			break;
		case LeaderBoardsState.MOVE_OUT:

			break;
		case LeaderBoardsState.DISPLAY:
			// Escape in DISPLAY does the same as backClick's DISPLAY branch.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				// back press
				GameLevel.newLevel = GameLevel.GAME_LEVEL_START;
				currentActivity.Call ("internalHideFeatureView");
				buttonMoveOut();
			}
			else if (Input.touchCount > 0) {
				// The same touch goes to every button; each keeps its own pressed flag.
				Touch mTouch = Input.touches[0];
				buttonBehaviour(mTouch, BT_Career, ref CareerPressed, new PressMethod(buttonPress), new NormalMethod(buttonNormal), new ClickMethod(careerClick));
				buttonBehaviour(mTouch, BT_Challenge, ref ChallengePressed, new PressMethod(buttonPress), new NormalMethod(buttonNormal), new ClickMethod(challengeClick));
				buttonBehaviour(mTouch, BT_Statistics, ref StatisticsPressed, new PressMethod(buttonPress), new NormalMethod(buttonNormal), new ClickMethod(statisticsClick));
				buttonBehaviour(mTouch, BT_Back, ref BackPressed, new PressMethod(backPress), new NormalMethod(backNormal), new ClickMethod(backClick));
			}
			break;
		case LeaderBoardsState.SCENE_SELECT:
			if (Input.GetKeyDown(KeyCode.Escape)) {
				// back press
				GameLevel.newLevel = GameLevel.GAME_LEVEL_LIST;
				sceneButtonRightMoveOut();
			}
			else if (Input.touchCount > 0) {
				Touch mTouch = Input.touches[0];
				buttonAreaBehaviour(mTouch, BT_Scene[0], BT_SceneArea[0], ref ScenePressed[0], new PressMethod(sceneButtonPress), new NormalMethod(sceneButtonNormal), new ClickMethod(Scene1Click));
				buttonAreaBehaviour(mTouch, BT_Scene[1], BT_SceneArea[1], ref ScenePressed[1], new PressMethod(sceneButtonPress), new NormalMethod(sceneButtonNormal), new ClickMethod(Scene2Click));
				buttonAreaBehaviour(mTouch, BT_Scene[2], BT_SceneArea[2], ref ScenePressed[2], new PressMethod(sceneButtonPress), new NormalMethod(sceneButtonNormal), new ClickMethod(Scene3Click));
				buttonAreaBehaviour(mTouch, BT_Scene[3], BT_SceneArea[3], ref ScenePressed[3], new PressMethod(sceneButtonPress), new NormalMethod(sceneButtonNormal), new ClickMethod(Scene4Click));

				buttonBehaviour(mTouch, BT_Back, ref BackPressed, new PressMethod(backPress), new NormalMethod(backNormal), new ClickMethod(backClick));
			}
			break;
		case LeaderBoardsState.LISTING:
			// Coasting and clamping run before this frame's input.
			listUpdate();
			if (Input.GetKeyDown(KeyCode.Escape)) {
				// back press
				listMoveOut();
			}
			else if (Input.touchCount > 0) {
				Touch mTouch = Input.touches[0];
				// Back is tested first, and the same touch then also drives the scroll cases
				// below.
				buttonBehaviour(mTouch, BT_Back, ref BackPressed, new PressMethod(backPress), new NormalMethod(backNormal), new ClickMethod(backClick));

				switch (mTouch.phase) {
					case TouchPhase.Began:
						// Only a touch that begins inside listArea stops coasting, but a Moved
						// touch drags the list wherever it is.
						if (inArea(mTouch, listArea)) {
							listStop();
						}
						break;
					case TouchPhase.Moved:
						listMove(mTouch.deltaPosition.y);
						// Saved so listFlick can turn the last movement into a velocity.
						listDeltaPos = mTouch.deltaPosition;
						listDeltaTime = mTouch.deltaTime;
						break;
					// Release or cancel hands the list to coasting in listUpdate.
					case TouchPhase.Ended:
						listFlick();
						break;
					case TouchPhase.Canceled:
						listFlick();
						break;
				}
			}
			break;
		}
	}
}
