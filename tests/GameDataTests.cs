/*
 * Round-trips game data through Prefs.Reload: sound settings, statistics, unlocks and the top-ten
 * score lists kept per mode and course. It also checks that clearData resets progress and the
 * first-start flag but leaves music and sound off.
 */
using Xunit;

public class GameDataTests
{
	[Fact]
	public void SavedValuesSurviveARestartAndClearDataKeepsTheSoundSettings()
	{
		Prefs.Fresh();
		Assert.True(GameData.isMusicing);
		Assert.True(GameData.isFirstStartGame);
		GameData.saveMusic(false);
		GameData.saveSound(false);
		GameData.setStatistics(0, 42);
		GameData.setUnlockedScene(2);
		GameData.saveData();

		Prefs.Reload();
		Assert.False(GameData.isMusicing);
		Assert.Equal(42, GameData.statistics[0]);
		Assert.Equal(2, GameData.unlockedCareerScene);
		// Never set here, yet expected to come back as the false control method after a reload.
		Assert.Equal(GameData.NEW_CONTROLE_METHOD_FALSE, GameData.newMethod);

		GameData.saveFirstInGameFalse();
		GameData.clearData();
		Prefs.Reload();
		Assert.False(GameData.isMusicing);
		Assert.False(GameData.isSounding);
		Assert.Equal(0, GameData.statistics[0]);
		Assert.Equal(0, GameData.unlockedCareerScene);
		Assert.True(GameData.isFirstStartGame);
	}

	[Fact]
	public void InsertScoresKeepsTheTenBestPerModeAndCourse()
	{
		Prefs.Fresh();
		// Twelve scores from 100 to 1200 are each accepted while the list has room or they beat
		// its lowest, leaving 300 to 1200.
		for (int score = 100; score <= 1200; score += 100)
		{
			Assert.True(GameData.insertScores(GameMode.MODE_CHALLENGE, GameLevel.GAME_LEVEL_SCENE_2, score));
		}
		// 200 is below the lowest kept score, 300; 650 enters and pushes 300 out.
		Assert.False(GameData.insertScores(GameMode.MODE_CHALLENGE, GameLevel.GAME_LEVEL_SCENE_2, 200));
		Assert.True(GameData.insertScores(GameMode.MODE_CHALLENGE, GameLevel.GAME_LEVEL_SCENE_2, 650));
		// Course indices 8 and 3 are expected to be refused even with a high score.
		Assert.False(GameData.insertScores(GameMode.MODE_CHALLENGE, 8, 5000));
		Assert.False(GameData.insertScores(GameMode.MODE_CHALLENGE, 3, 5000));

		int[] expected = { 1200, 1100, 1000, 900, 800, 700, 650, 600, 500, 400 };
		for (int k = 0; k < expected.Length; k++)
		{
			Assert.Equal(expected[k], GameData.getScore(GameMode.MODE_CHALLENGE, GameLevel.GAME_LEVEL_SCENE_2, k));
		}
		Assert.Equal(0, GameData.getScore(GameMode.MODE_CAREER, GameLevel.GAME_LEVEL_SCENE_2, 0));
		Assert.Equal(0, GameData.getScore(GameMode.MODE_CHALLENGE, GameLevel.GAME_LEVEL_SCENE_1, 0));

		GameData.saveScore();
		GameData.saveData();
		Prefs.Reload();
		Assert.Equal(650, GameData.getScore(GameMode.MODE_CHALLENGE, GameLevel.GAME_LEVEL_SCENE_2, 6));

		// Saving everything saves the scores too.
		GameData.insertScores(GameMode.MODE_CAREER, GameLevel.GAME_LEVEL_SCENE_3, 777);
		GameData.saveAllDate();
		Prefs.Reload();
		Assert.Equal(777, GameData.getScore(GameMode.MODE_CAREER, GameLevel.GAME_LEVEL_SCENE_3, 0));
	}
}
