/*
 * Drives the menu scenes through a Host that starts the player loop, taps and drags at pixel
 * positions on the 480 by 800 screen and waits for given seconds. It then checks the loaded level,
 * scene objects found by name, the host's screen text and the saved data. Menu waits out the
 * splash, and StageSelect and ScoreList tap onward from it. Each test first calls Prefs.Fresh and
 * seeds only the data it needs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scenes of the example, played through the host with the buttons where the builders put
/// them.
/// </summary>
public class MenuTests
{
	/// <summary>The start menu, once its buttons take touches.</summary>
	static Host Menu()
	{
		Host host = new Host();
		host.Start();
		// 6.5 s outlasts the splash; the first test shows that a tap before it leaves the start
		// scene loaded.
		host.Wait(6.5f);
		return host;
	}

	/// <summary>A scene object by name, shown or not.</summary>
	static GameObject Get(string name)
	{
		// Objects includes inactive objects too; Array.Find gives the first match or null.
		return Array.Find(PlayerLoop.Objects(), o => o.name == name);
	}

	/// <summary>From the start menu to the stage select in that mode.</summary>
	static Host StageSelect(int mode)
	{
		Host host = Menu();
		// 520 is the career button and 420 the challenge one, as the button table in the first
		// test confirms.
		host.Tap(240, mode == GameMode.MODE_CAREER ? 520 : 420);
		host.Wait(1.2f);
		return host;
	}

	/// <summary>
	/// Right to left over 0.2 s, which moves the stage select on to the next course.
	/// </summary>
	static void SwipeLeft(Host host) { host.Drag(400, 450, 100, 450, 0.2f); }

	/// <summary>From the start menu to a course's list in the leaderboards.</summary>
	static Host ScoreList(float modeY, float courseY)
	{
		Host host = Menu();
		host.Tap(240, 160);
		host.Wait(2.3f);
		host.Tap(240, modeY);
		host.Wait(1.1f);
		host.Tap(240, courseY);
		host.Wait(1.1f);
		return host;
	}

	static void Back(Host host)
	{
		host.Tap(80, 750);
		host.Wait(1.1f);
	}

	[Fact]
	public void StartMenuButtonsTakeTouchesAfterTheSplashAndOpenTheirScenes()
	{
		Prefs.Fresh();
		Host host = new Host();
		host.Start();
		host.Tap(240, 520);
		host.Wait(1.2f);
		Assert.Equal(GameLevel.GAME_LEVEL_START, Application.loadedLevel);

		// Centre of the button, the scene it opens, the mode it sets (-1: none).
		int[][] buttons = { new[] { 240, 520, 1, 0 }, new[] { 240, 420, 1, 1 }, new[] { 240, 320, 2, -1 }, new[] { 240, 160, 3, -1 }, new[] { 385, 160, 4, 0 } };
		foreach (int[] b in buttons)
		{
			// The other mode first, so the button has to set it.
			GameMode.setMode(1 - Math.Max(b[3], 0));
			host = Menu();
			host.Tap(b[0], b[1]);
			host.Wait(1.1f);
			Assert.Equal(b[2], Application.loadedLevel);
			if (b[3] >= 0)
			{
				Assert.Equal(b[3], GameMode.getMode());
			}
		}
		Assert.True(GameLevel.isTutorial);

		host = Menu();
		Assert.Contains("sound backgroundSound [AC_background]", host.Screen());
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Debug.Log writes to Console, so redirecting Console.Out captures the message the button
		// sends; the old writer is put back before asserting.
		Console.SetOut(log);
		host.Tap(95, 160);
		Console.SetOut(console);
		Assert.Contains("activity: internalDirectToMarket()", log.ToString());
		// The Back key arrives as Escape and quits from the start menu.
		host.KeyBack();
		Assert.True(host.Quit);
	}

	[Fact]
	public void StageSelectSwipesShowsProgressAndLockAndStartsAnUnlockedCourse()
	{
		Prefs.Fresh();
		GameData.setUnlockedScene(1);
		GameData.setCurUnlockScore(25000);
		GameData.saveCurUnlockScore();
		GameData.saveData();
		Host host = StageSelect(GameMode.MODE_CAREER);
		SwipeLeft(host);
		Assert.Equal("TT_Background[1]", Get("background_front").guiTexture.texture.name);
		Assert.Equal("TT_Title_Number[1]", Get("title_number").guiTexture.texture.name);
		Assert.Equal("TT_Scene_name[1]", Get("sceneName").guiTexture.texture.name);
		// Half of the score to the next course: half of the 119 px bar.
		Assert.Equal(59.5f, Get("exp_exp").guiTexture.pixelInset.width, 2);
		// Course 1 is within the unlocked index 1, so no lock shows; the next swipe reaches the
		// locked course 2.
		Assert.False(Get("sceneLock").active);

		SwipeLeft(host);
		Assert.True(Get("sceneLock").active);
		host.Tap(390, 55);
		// Starting a locked course only shakes the lock, and the level stays GAME_LEVEL_NEW_GAME.
		Assert.True(Get("sceneLock").animation.IsPlaying("Lock_shake"));
		host.Wait(1.2f);
		Assert.Equal(GameLevel.GAME_LEVEL_NEW_GAME, Application.loadedLevel);

		host.Drag(100, 450, 400, 450, 0.2f);
		host.Tap(390, 55);
		host.Wait(1.1f);
		// Course 1 in list order loads GAME_LEVEL_SCENE_2, matching SceneData's order.
		Assert.Equal(GameLevel.GAME_LEVEL_SCENE_2, Application.loadedLevel);

		host = StageSelect(GameMode.MODE_CAREER);
		// A quick swipe, released before a move switched the course, goes the way it was swiped.
		host.Drag(100, 450, 400, 450, 0.03f);
		// From the first course a right swipe wraps to the last, index 3, and a left swipe wraps
		// back to 0.
		Assert.Equal("TT_Title_Number[3]", Get("title_number").guiTexture.texture.name);
		host.Drag(400, 450, 100, 450, 0.03f);
		Assert.Equal("TT_Title_Number[0]", Get("title_number").guiTexture.texture.name);
		host.Tap(90, 55);
		host.Wait(1.1f);
		Assert.Equal(GameLevel.GAME_LEVEL_START, Application.loadedLevel);
	}

	[Fact]
	public void EachModeLocksTheCoursesPastItsOwnUnlockIndex()
	{
		Prefs.Fresh();
		// Only the challenge unlock index is raised, so career unlocks course 0 alone while
		// challenge unlocks up to course 2.
		GameData.setUnlockTimeScene(2);
		foreach (int mode in new[] { GameMode.MODE_CAREER, GameMode.MODE_CHALLENGE })
		{
			Host host = StageSelect(mode);
			bool[] locked = new bool[4];
			string[] texts = new string[4];
			for (int i = 0; i < 4; i++)
			{
				locked[i] = Get("sceneLock").active;
				texts[i] = Get("lockText").guiText.text;
				SwipeLeft(host);
			}
			Assert.Equal(mode == GameMode.MODE_CAREER ? new[] { false, true, true, true } : new[] { false, false, false, true }, locked);
			Assert.Equal(mode == GameMode.MODE_CAREER ? "" : "48,000 to unlock next", texts[2]);
			Assert.Equal("", texts[1]);
			host.KeyBack();
			host.Wait(1.1f);
			Assert.Equal(GameLevel.GAME_LEVEL_START, Application.loadedLevel);
		}
	}

	[Fact]
	public void OptionsSaveMusicAndSoundAndTheResetKeepsThem()
	{
		Prefs.Fresh();
		GameData.setUnlockedScene(2);
		GameData.saveData();
		Host host = Menu();
		host.Tap(240, 320);
		host.Wait(1.2f);
		// Music off at y 640, sound off at y 520; with music off the background sound is gone from
		// the screen.
		host.Tap(400, 640);
		host.Tap(400, 520);
		string screen = host.Screen();
		Assert.Contains("image_music [TT_music_off]", screen);
		Assert.Contains("BT_sound_off [TT_button_off_pressed]", screen);
		Assert.DoesNotContain("sound backgroundSound", screen);

		host.Tap(240, 380);
		Assert.True(Get("BT_restDate_yes").active);
		// The reset asks first; 330,220 declines and leaves the saved unlock at 2.
		host.Tap(330, 220);
		Assert.False(Get("BT_restDate_no").active);
		Prefs.Reload();
		Assert.Equal(2, GameData.unlockedCareerScene);
		Assert.False(GameData.isMusicing);

		host.Tap(240, 380);
		// 150,220 confirms: progress clears, but music and sound stay off.
		host.Tap(150, 220);
		Assert.False(Get("BT_restDate_yes").active);
		Prefs.Reload();
		Assert.Equal(0, GameData.unlockedCareerScene);
		Assert.False(GameData.isMusicing);
		Assert.False(GameData.isSounding);

		// Turning music back on saves it at once, as the reload shows.
		host.Tap(250, 640);
		Assert.Contains("sound backgroundSound", host.Screen());
		Prefs.Reload();
		Assert.True(GameData.isMusicing);
		host.Tap(90, 55);
		Assert.Equal(GameLevel.GAME_LEVEL_START, Application.loadedLevel);
	}

	[Fact]
	public void LeaderboardsShowTheTopTenOfAModeAndCourseAndTheStatistics()
	{
		Prefs.Fresh();
		GameData.insertScores(GameMode.MODE_CHALLENGE, 5, 1234);
		GameData.insertScores(GameMode.MODE_CAREER, 5, 999);
		GameData.setStatistics(0, 42);
		GameData.saveScore();
		GameData.saveData();
		// Mode row at y 500 and course row at y 222 show the challenge list of course index 5, so
		// only 1234 appears.
		Host host = ScoreList(500, 222);
		string screen = host.Screen();
		Assert.Contains("text textValue \"1234\" at x 298 y 688", screen);
		Assert.Contains("text textInfo \"No.10\"", screen);
		Assert.DoesNotContain("\"999\"", screen);

		Back(host);
		host.KeyBack();
		host.Wait(1.1f);
		// Y 600 then opens the career list of the same course, which shows 999 and not 1234.
		host.Tap(240, 600);
		host.Wait(1.1f);
		host.Tap(240, 222);
		host.Wait(1.1f);
		screen = host.Screen();
		Assert.Contains("text textValue \"999\" at x 298 y 688", screen);
		Assert.DoesNotContain("\"1234\"", screen);

		Back(host);
		Back(host);
		// Y 400 opens the statistics, whose first row sits where a list's first score does.
		host.Tap(240, 400);
		host.Wait(1.1f);
		screen = host.Screen();
		Assert.Contains("text textInfo \"Total Shots\" at x 48 y 688", screen);
		Assert.Contains("text textValue \"42\"", screen);
		Assert.Contains("text textInfo \"Best 1-Shot Score\"", screen);
		Assert.DoesNotContain("\"999\"", screen);

		Back(host);
		Back(host);
		Assert.Equal(GameLevel.GAME_LEVEL_START, Application.loadedLevel);
	}

	[Fact]
	public void AScoreListGlidesOnAfterADragAndStaysInItsRange()
	{
		Prefs.Fresh();
		Host host = ScoreList(600, 302);
		Transform list = Get("list_Career").transform;
		Assert.Equal(0.86f, list.position.y, 3);
		host.Drag(240, 300, 240, 310, 0.1f);
		float released = list.position.y;
		host.Wait(0.5f);
		// The list keeps gliding after the release.
		Assert.True(list.position.y > released && released > 0.86f);
		// A tap in the list stops the glide, and its lift does not start it again.
		host.Drag(240, 300, 240, 310, 0.1f);
		host.Tap(240, 300);
		float stopped = list.position.y;
		host.Wait(0.5f);
		Assert.Equal(stopped, list.position.y, 4);

		// Ten bars 0.105 apart in a list 0.93 high: 0.12 of scroll.
		host.Drag(240, 100, 240, 600, 0.2f);
		host.Wait(2f);
		// The upper bound is 0.86 + 0.12 = 0.98, and the opposite drag brings the list back to the
		// lower bound 0.86.
		Assert.Equal(0.86f + 0.12f, list.position.y, 3);
		host.Drag(240, 600, 240, 100, 0.2f);
		host.Wait(2f);
		Assert.Equal(0.86f, list.position.y, 3);
	}
}
