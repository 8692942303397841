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
		for (int score = 100; score <= 1200; score += 100)
		{
			Assert.True(GameData.insertScores(1, 5, score));
		}
		Assert.False(GameData.insertScores(1, 5, 200));
		Assert.True(GameData.insertScores(1, 5, 650));
		Assert.False(GameData.insertScores(1, 8, 5000));
		Assert.False(GameData.insertScores(1, 3, 5000));

		int[] expected = { 1200, 1100, 1000, 900, 800, 700, 650, 600, 500, 400 };
		for (int k = 0; k < expected.Length; k++)
		{
			Assert.Equal(expected[k], GameData.getScore(1, 5, k));
		}
		Assert.Equal(0, GameData.getScore(0, 5, 0));
		Assert.Equal(0, GameData.getScore(1, 4, 0));

		GameData.saveScore();
		GameData.saveData();
		Prefs.Reload();
		Assert.Equal(650, GameData.getScore(1, 5, 6));

		// Saving everything saves the scores too.
		GameData.insertScores(0, 6, 777);
		GameData.saveAllDate();
		Prefs.Reload();
		Assert.Equal(777, GameData.getScore(0, 6, 0));
	}
}
