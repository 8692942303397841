/*
 * Drives whole games through a simulated Host and checks what the screen lists, the play state and
 * the saved data. The checks cover career and challenge rounds, tilt steering, scoring bands,
 * bonuses, streaks and medals, unlocking and loading the next course, pausing, the first-game
 * hints, sound settings, control methods and camera aim. Play starts, loads and advances a game;
 * Prefs and GameData give the stored results. Each test sets up its own game, and the ones that
 * depend on stored flags reset the preferences first.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void CareerPlaysEachFieldTwiceThenShowsAndStoresTheResult()
	{
		Host host = Play.Start(GameMode.MODE_CAREER);
		// The scoring component sits on the ball object, so round totals are read from it rather
		// than from the screen.
		UserScore score = Play.Find<UserScore>("Ball");
		Assert.Contains("number counterNumber 1/6", host.Screen());
		// A flick leaves the aiming state at once, before the ball has landed.
		Play.Flick(host);
		Assert.Equal(PlayState.State.PLAY_MOVE, PlayState.getState());
		Play.Until(host, PlayState.State.PLAY_SCORE);
		Assert.Contains("texture objectScoreLevel", host.Screen());
		host.Wait(0.5f);
		// At this point the tap moves the game on from the score screen to the next flick.
		host.Tap(240, 600);
		Play.Until(host, PlayState.State.PLAY_FLICK);
		Assert.Contains("number counterNumber 2/6", host.Screen());
		// Shot one is already played, so shots two to six complete the six-shot round.
		for (int shot = 2; shot <= 6; shot++)
		{
			Play.Shot(host);
		}
		Play.Until(host, PlayState.State.PLAY_RESULT);
		host.Wait(2f);
		int round = score.getRoundScore();
		Assert.True(round > 0);
		string screen = host.Screen();
		// The total is shown with comma grouping, which UIUtilComma rebuilds for the match.
		Assert.Contains("number scoreNum " + UIUtilComma(round), screen);
		Assert.Contains("text processBarText \"Gain Exp to unlock next scene\"", screen);

		// Reloading from storage shows that the total was saved, not only held in memory.
		Prefs.Reload();
		Level level = LevelManager.getCurrentLevel();
		level.readData(GameMode.MODE_CAREER);
		Assert.Equal(round, level.getTotalScore(GameMode.MODE_CAREER));
		Assert.Equal(round, GameData.getScore(GameMode.MODE_CAREER, GameLevel.GAME_LEVEL_SCENE_1, 0));
		// Exactly one shot is counted for each of the six flicks.
		Assert.Equal(6, GameData.statistics[(int)STATISTICS_TYPE.TotalShots]);
	}

	static string UIUtilComma(int n)
	{
		// The "#,0" pattern under the invariant culture groups thousands with commas, so 32000
		// becomes "32,000", the form the screen uses.
		return n.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void LeaningTheDeviceInFlightSteersTheBallSideways()
	{
		Vector3[] stops = new Vector3[2];
		for (int i = 0; i < 2; i++)
		{
			Host host = Play.Start(GameMode.MODE_CAREER);
			// The first run leans one way and the second run leans the same amount the other way.
			host.Tilt(0, i == 0 ? 0.6f : -0.6f, 0);
			Play.Flick(host);
			Play.Until(host, PlayState.State.PLAY_SCORE);
			stops[i] = GameObject.Find("Ball").transform.position;
			// The tilt goes back to the resting reading so the next run starts level.
			host.Tilt(0, 0, -1);
		}
		// The same flick leaned either way: the readings steer at full strength, not a sixteenth.
		Assert.True(Vector3.Distance(stops[0], stops[1]) > 0.3f);
	}

	[Fact]
	public void ChallengeClockRunsWhileAFlickIsAwaitedAndEndsTheRoundAtZero()
	{
		Host host = Play.Start(GameMode.MODE_CHALLENGE);
		UIPlaying playing = Play.Find<UIPlaying>("UIPlaying");
		host.Wait(2f);
		// After two seconds spent waiting for a flick, the clock reads 58.
		Assert.Equal(58, playing.getCountTime());
		Play.Shot(host);
		Play.Until(host, PlayState.State.PLAY_FLICK);
		int clock = playing.getCountTime();
		host.Wait(3f);
		// The clock drops one per second while a flick is awaited.
		Assert.Equal(clock - 3, playing.getCountTime());
		// Waiting out the rest of the clock brings it to zero, which must end the round.
		host.Wait(clock);
		Assert.Equal(PlayState.State.PLAY_RESULT, PlayState.getState());
		host.Wait(2f);
		// The round stays below the challenge unlock score, so the hint text appears.
		Assert.Contains("text unlockText \"Score 32,000 to unlock next scene. \"", host.Screen());
	}

	/// <summary>Lays the ball's first touch and its stop at these distances from the flag, and scores the shot.</summary>
	static int Score(UserScore score, float firstTouch, float stop)
	{
		Transform ball = GameObject.Find("Ball").transform, flag = GameObject.Find("Flag").transform;
		// The ball is moved before each callback. The first-touch distance is set along x and the
		// stop distance along z, each measured from the flag.
		score.onStartShot();
		ball.position = flag.position + new Vector3(firstTouch, 0, 0);
		score.onBallEnterGround(null);
		ball.position = flag.position + new Vector3(0, 0, stop);
		score.onScore(null);
		return score.getShotScore();
	}

	[Fact]
	public void BandsBonusesStreaksAndMedals()
	{
		Host host = Play.Start(GameMode.MODE_CAREER);
		UserScore score = Play.Find<UserScore>("Ball");
		score.onStartRound();
		// Base points follow the stop distance and the bonus follows the first touch. A stop of
		// 2.1 with a touch at 2.5 earns nothing.
		Assert.Equal(0, Score(score, 2.5f, 2.1f));
		Assert.Equal(1000 + 100, Score(score, 1.9f, 1.9f));
		Assert.Equal(1500 + 200, Score(score, 1.4f, 1.2f));
		Assert.Equal(2000 + 300, Score(score, 0.9f, 0.8f));
		Assert.Equal(2500 + 500, Score(score, 0.45f, 0.3f));
		// The best shot so far is the 2500 + 500 one.
		Assert.Equal(3000, score.getHighestShotScore());
		// A hole in one from an Oops bounce earns the Good base as its drop-point bonus.
		Assert.Equal(5000 + 1000, Score(score, 3f, 0.04f));
		// The second in a row adds the streak bonus; anything else breaks the streak.
		Assert.Equal(5000 + 500 + 5000, Score(score, 0.3f, 0f));
		// The streak bonus grows with each hole in one in a row: 5000 for the second and 10000 for
		// the third.
		Assert.Equal(5000 + 500 + 10000, Score(score, 0.3f, 0f));
		// An ordinary Good shot of 1000 ends the streak, so the next hole in one gets no streak
		// bonus.
		Assert.Equal(1000, Score(score, 2.5f, 1.8f));
		Assert.Equal(5000 + 500, Score(score, 0.3f, 0f));
		// Four holes in one were scored in total.
		Assert.Equal(4, score.getCountHoleInOne());
		Assert.Equal(1, score.getCountBullEye());

		// The flag shows the band the ball rolls in, with its sound.
		GameObject.Find("Ball").transform.position = GameObject.Find("Flag").transform.position + new Vector3(0.8f, 0, 0);
		// The ball is 0.8 from the flag when it touches the ground here.
		score.onBallOnGround(null);
		Assert.Contains("model Flag [textureExcellent]", host.Screen());
		Assert.Contains("sound objectTarget [audioTarget_Excellent]", host.Screen());

		// Rounds of Good shots of 1000: gold from 20000, silver from 10000, bronze from 6000.
		int[] goodShots = { 20, 19, 10, 9, 6, 5 };
		int[] medals = { MedalLevel.GOLD, MedalLevel.SILVER, MedalLevel.SILVER, MedalLevel.BRONZE, MedalLevel.BRONZE, MedalLevel.ENCOURAGE };
		for (int i = 0; i < goodShots.Length; i++)
		{
			score.onStartRound();
			for (int shot = 0; shot < goodShots[i]; shot++)
			{
				Score(score, 2.5f, 1.8f);
			}
			score.onEndRound();
			Assert.Equal(medals[i], score.getMedalLevel());
		}
	}

	[Fact]
	public void ChallengeTimeBonusesAndTheUnlockByScore()
	{
		Host host = Play.Start(GameMode.MODE_CHALLENGE);
		UserScore score = Play.Find<UserScore>("Ball");
		UIPlaying playing = Play.Find<UIPlaying>("UIPlaying");
		// The starting clock is kept so each time bonus can be checked against it.
		int clock = playing.getCountTime();
		Score(score, 0.45f, 0.3f);
		// A shot of 2500 + 500 adds three seconds.
		Assert.Equal(clock + 3, playing.getCountTime());
		Score(score, 1.9f, 1.9f);
		// A Good shot adds no time.
		Assert.Equal(clock + 3, playing.getCountTime());
		for (int i = 1; i <= 4; i++)
		{
			Score(score, 0.3f, 0f);
			// Each hole in one adds ten seconds, so after i of them the clock is clock + 3 + 10·i.
			Assert.Equal(clock + 3 + 10 * i, playing.getCountTime());
		}
		Assert.True(score.getRoundScore() > LevelManager.getCurrentLevel().unlockScoreInTime);
		// The clock now holds clock + 43 seconds, so waiting clock + 44 seconds runs it to zero.
		host.Wait(clock + 44);
		Assert.Equal(PlayState.State.PLAY_RESULT, PlayState.getState());
		// The round score beat the unlock score, so the next scene is marked unlocked and no
		// unlock hint is shown.
		Assert.Equal(1, GameData.unlockTimeScene);
		Assert.DoesNotContain("to unlock next scene", host.Screen());
	}

	[Fact]
	public void ResultUnlocksTheNextCourseWhenTheTotalCrossesItsScoreAndNextLoadsIt()
	{
		Host host = null;
		// From below the score, or from exactly on it, this round's total crosses it.
		foreach (int total in new[] { 40000, 39000 })
		{
			Prefs.Fresh();
			GameData.saveFirstInGameFalse();
			// The stored career total is written directly, so Play.Load starts from it.
			GameData.SetInt("Scene_01_TYFQ_totalScore_career", total);
			GameData.saveData();
			host = Play.Load(GameMode.MODE_CAREER);
			for (int shot = 1; shot <= 6; shot++)
			{
				Play.Shot(host);
			}
			Play.Until(host, PlayState.State.PLAY_RESULT);
			host.Wait(2f);
			Assert.Contains("text processBarText \"Next scene unlocked!\"", host.Screen());
			Assert.Contains("texture nextButton [nextButton_normal]", host.Screen());
			Assert.Equal(1, GameData.unlockedCareerScene);
			// Once the course is unlocked, the running target moves to the next scene's score.
			Assert.Equal(SceneData.UnlockScoreInScene[1], GameData.curUnlockScoreTotal);
		}

		int round = Play.Find<UserScore>("Ball").getRoundScore();
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		// Console output is captured to see the share call that the taps below cause.
		System.Console.SetOut(output);
		host.Tap(240, 145);
		host.Tap(390, 70);
		host.Wait(0.2f);
		// The console is restored before asserting, so a failed check does not leave it
		// redirected.
		System.Console.SetOut(console);
		Assert.Contains("activity: internalShareFacebook(Career, " + round + ")", output.ToString());
		// After the share tap, the next tap loads the second course.
		Assert.Equal("Scene_04_BFZY", Application.loadedLevelName);
		Assert.Equal(GameLevel.GAME_LEVEL_SCENE_2, GameLevel.level);
	}

	[Fact]
	public void PauseByButtonBackKeyOrSuspendThenResumeRetryAndExit()
	{
		Host host = Play.Start(GameMode.MODE_CAREER);
		host.Tap(30, 30);
		Assert.Equal(PlayState.State.PAUSE, PlayState.getState());
		Assert.Contains("texture resumeButton", host.Screen());
		// The environment sound stops while the game is paused.
		Assert.DoesNotContain("sound objectEnvironment", host.Screen());
		host.Tap(240, 510);
		Assert.Equal(PlayState.State.PLAY_FLICK, PlayState.getState());
		Assert.Contains("sound objectEnvironment", host.Screen());
		host.KeyBack();
		Assert.Equal(PlayState.State.PAUSE, PlayState.getState());
		// The back key toggles between paused and aiming.
		host.KeyBack();
		Assert.Equal(PlayState.State.PLAY_FLICK, PlayState.getState());

		Play.Flick(host);
		// Suspending the app pauses the game while the ball is in flight.
		host.Suspend(true);
		Assert.Equal(PlayState.State.PAUSE, PlayState.getState());
		Vector3 ball = GameObject.Find("Ball").transform.position;
		host.Wait(1f);
		// The ball stays where it was while paused.
		Assert.Equal(ball, GameObject.Find("Ball").transform.position);
		host.Suspend(false);
		host.Tap(240, 420);
		Play.Until(host, PlayState.State.PLAY_FLICK);
		// The tap after resuming restarts the round, so the counter is back at the first shot.
		Assert.Contains("number counterNumber 1/6", host.Screen());

		host.KeyBack();
		host.Tap(240, 330);
		host.Wait(0.1f);
		Assert.Equal(GameLevel.GAME_LEVEL_START, Application.loadedLevel);
		// Leaving from pause goes to the start level and restores normal time scale.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheFirstGameShowsAHintPerPhaseThenPlaysOnAndIsNotShownAgain()
	{
		Prefs.Fresh();
		GameLevel.isTutorial = false;
		GameMode.setMode(GameMode.MODE_CAREER);
		Host host = new Host();
		host.Start(GameLevel.GAME_LEVEL_SCENE_1);
		host.Wait(3f);
		Assert.Contains("\"Let's prepare.\"", host.Screen());
		host.Tap(240, 300);
		host.Wait(3f);
		Assert.Contains("\"Swipe to adjust camera.\"", host.Screen());
		host.Drag(100, 600, 300, 600, 0.3f);
		Assert.Contains("\"Flick to proper direction.\"", host.Screen());
		Play.Flick(host);
		host.Wait(2f);
		Assert.Contains("\"Lean device to control ball\"", host.Screen());
		// The tilt hint freezes time until the device has been leaned.
		Assert.Equal(0f, Time.timeScale);
		host.Tilt(0, 0.7f, 0);
		// Leaning both ways ends the hint and time runs again.
		host.Tilt(0, -0.7f, 0);
		Assert.NotEqual(0f, Time.timeScale);
		Play.Until(host, PlayState.State.PLAY_SCORE);
		host.Wait(0.5f);
		Assert.Contains("\"Good! Now for real!\"", host.Screen());
		host.Tap(240, 600);
		Play.Until(host, PlayState.State.PLAY_FLICK);
		Assert.Contains("texture pauseButton", host.Screen());
		// Once the hints are done, normal play shows the pause button and no hint text.
		Assert.DoesNotContain("text describeText", host.Screen());
		Prefs.Reload();
		// The first-game flag is saved as done, so the hints do not show again.
		Assert.False(GameData.isFirstStartGame);
	}

	[Fact]
	public void SoundsFollowTheSettingsAndPlayPerEvent()
	{
		Prefs.Fresh();
		GameData.saveFirstInGameFalse();
		Host host = Play.Load(GameMode.MODE_CAREER);
		Assert.Contains("sound objectEnvironment [audioEnvironment_Countryside]", host.Screen());
		Play.Flick(host);
		Assert.Contains("sound objectFlickBall [audioFlickBall]", host.Screen());
		Play.Until(host, PlayState.State.PLAY_SCORE);
		Assert.Contains("sound objectScoreLevel [audioScoreLevel_", host.Screen());

		GameData.saveMusic(false);
		GameData.saveSound(false);
		host.Start(GameLevel.GAME_LEVEL_SCENE_1);
		host.Wait(0.5f);
		// With music and sound both off, nothing plays.
		Assert.DoesNotContain("sound ", host.Screen());
		GameData.saveMusic(true);
		host.Start(GameLevel.GAME_LEVEL_SCENE_1);
		host.Wait(0.5f);
		Assert.Contains("sound objectMusicSceneEntrance [audioMusic_SceneEntrance_Countryside]", host.Screen());
		Play.Until(host, PlayState.State.PLAY_FLICK);
		host.Wait(0.3f);
		Play.Flick(host);
		// With only music on, the flick makes no sound.
		Assert.DoesNotContain("sound ", host.Screen());

		// Music turned off and on again at run time resumes what was playing, whatever played between.
		GameData.saveSound(true);
		host.Start(GameLevel.GAME_LEVEL_SCENE_1);
		host.Wait(0.5f);
		Audios audios = Play.Find<Audios>("Audios");
		// While music is off, another sound plays, and the music must still come back.
		audios.turnOffMusic();
		AudioController.playSound(AUDIO_NAME.ButtonPress);
		Assert.DoesNotContain("sound objectMusicSceneEntrance", host.Screen());
		audios.turnOnMusic();
		Assert.Contains("sound objectMusicSceneEntrance [audioMusic_SceneEntrance_Countryside]", host.Screen());
	}

	[Fact]
	public void TheSavedControlMethodOneFlicksThroughNewGolfControler()
	{
		Host host = Play.Start(GameMode.MODE_CAREER);
		// 300 pixels in 0.9 s is too slow for the classic flick.
		host.Drag(240, 100, 240, 400, 0.9f);
		Assert.Equal(PlayState.State.PLAY_FLICK, PlayState.getState());

		GameData.SetInt("new_controle_method", GameData.NEW_CONTROLE_METHOD_TURE);
		GameData.saveData();
		Prefs.Reload();
		host = Play.Load(GameMode.MODE_CAREER);
		host.Drag(240, 100, 240, 400, 0.9f);
		// With the setting stored as NEW_CONTROLE_METHOD_TURE, the same slow drag launches the
		// ball.
		Assert.Equal(PlayState.State.PLAY_MOVE, PlayState.getState());
	}

	[Fact]
	public void HelpRunsTheTutorialOnTheFirstCourseAndEndsOnItsMainMenuButton()
	{
		Prefs.Fresh();
		GameData.saveFirstInGameFalse();
		Host host = new Host();
		host.Start();
		// The waits let the menus finish their transitions before each tap.
		host.Wait(6.5f);
		host.Tap(385, 160);
		host.Wait(4.5f);
		Assert.Equal(GameLevel.GAME_LEVEL_SCENE_1, Application.loadedLevel);
		Assert.Contains("\"Let's prepare.\"", host.Screen());
		host.Tap(240, 300);
		host.Wait(3f);
		host.Drag(100, 600, 300, 600, 0.3f);
		Play.Flick(host);
		host.Wait(2f);
		// A tap ends the tilt hint.
		host.Tap(240, 600);
		Play.Until(host, PlayState.State.PLAY_SCORE);
		host.Wait(0.5f);
		Assert.Contains("texture BT_MainMenu", host.Screen());
		// A tap elsewhere does not end it.
		host.Tap(240, 600);
		// The tap at 240,600 leaves the score screen as it is.
		Assert.Equal(PlayState.State.PLAY_SCORE, PlayState.getState());
		host.Tap(240, 230);
		host.Wait(0.1f);
		// The main menu button leaves the tutorial for the start level, with time running
		// normally.
		Assert.Equal(GameLevel.GAME_LEVEL_START, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Prefs.Reload();
		Assert.False(GameData.isFirstStartGame);
	}

	[Fact]
	public void ADragInTheUpperHalfTurnsTheCameraAndTheFlickAimsByIt()
	{
		Host host = Play.Start(GameMode.MODE_CAREER);
		Transform view = Camera.main.transform;
		float yaw = view.rotation.eulerAngles.y;
		host.Drag(100, 600, 400, 600, 0.3f);
		Assert.Equal(PlayState.State.PLAY_FLICK, PlayState.getState());
		float turned = view.rotation.eulerAngles.y;
		// Adding 360 before the modulo keeps the turn positive across the wrap. For example, yaw
		// 350 and turned 40 give (40 − 350 + 360) % 360 = 50.
		Assert.InRange((turned - yaw + 360) % 360, 45f, 60f);
		Play.Flick(host);
		Vector3 v = GameObject.Find("Ball").rigidbody.velocity;
		// Atan2(x, z) measures the heading from +z toward +x, the same way as the camera yaw. The
		// two must agree to one decimal place.
		Assert.Equal(turned, (Mathf.Rad2Deg * (float)System.Math.Atan2(v.x, v.z) + 360) % 360, 1);
	}
}
