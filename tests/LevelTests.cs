/*
 * Checks the course list built by SceneData.init and the previous and next course around the
 * current one. It also checks a Level's per-mode total, high score and unlock flag as saved and
 * read back.
 */
using Xunit;

public class LevelTests
{
	[Fact]
	public void CoursesComeInSceneDataOrderWithTheirUnlockScores()
	{
		SceneData.init();
		Level[] levels = LevelManager.getAllLevels();
		// Order follows SceneData, not the number in the name, so Scene_04 comes second and maps
		// to GAME_LEVEL_SCENE_2.
		Assert.Equal(new[] { "Scene_01_TYFQ", "Scene_04_BFZY", "Scene_02_GKSM", "Scene_03_RDFQ" }, System.Array.ConvertAll(levels, l => l.getName()));
		Assert.Equal(new[] { 40000, 120000, 240000, 360000 }, System.Array.ConvertAll(levels, l => l.getUnlockScore()));
		Assert.Equal(GameLevel.GAME_LEVEL_SCENE_2, SceneData.getLevelIndexByName(levels[1].getName()));

		Assert.True(LevelManager.setCurrentLevel("Scene_04_BFZY"));
		Assert.Equal("Scene_01_TYFQ", LevelManager.getLastLevel().getName());
		Assert.Equal("Scene_02_GKSM", LevelManager.getNextLevel(false).getName());
		Assert.Equal("Scene_04_BFZY", LevelManager.getCurrentLevel().getName());
		// An unknown course name is refused.
		Assert.False(LevelManager.setCurrentLevel("Scene_09"));

		LevelManager.setCurrentLevel("Scene_03_RDFQ");
		Assert.True(LevelManager.isCurrentFinnalLevel());
		// The final course has no next one, so getNextLevel returns null.
		Assert.Null(LevelManager.getNextLevel(true));
	}

	[Fact]
	public void TotalsHighScoresAndTheUnlockAreKeptPerMode()
	{
		Prefs.Fresh();
		SceneData.init();
		Level level = LevelManager.getLevelByName("Scene_01_TYFQ");
		level.readData(GameMode.MODE_CAREER);
		level.readData(GameMode.MODE_CHALLENGE);

		level.addToTotalScore(40000, GameMode.MODE_CAREER);
		level.addToTotalScore(7000, GameMode.MODE_CHALLENGE);
		level.saveData(GameMode.MODE_CAREER);
		// A career total of exactly 40000 does not unlock; one point more does, and the 7000
		// challenge points do not count toward it.
		Assert.False(level.getIsUnLock());
		level.addToTotalScore(1, GameMode.MODE_CAREER);
		level.saveData(GameMode.MODE_CAREER);
		level.saveData(GameMode.MODE_CHALLENGE);
		Assert.True(level.getIsUnLock());

		level.setHighScore(9000, GameMode.MODE_CAREER);
		// A lower high score leaves the best at 9000 but still enters the career score list,
		// second after 9000.
		level.setHighScore(3000, GameMode.MODE_CAREER);
		Assert.Equal(9000, level.getHighScore(GameMode.MODE_CAREER));
		Assert.Equal(3000, GameData.getScore(GameMode.MODE_CAREER, GameLevel.GAME_LEVEL_SCENE_1, 1));
		GameData.saveData();

		Prefs.Reload();
		level.readData(GameMode.MODE_CAREER);
		level.readData(GameMode.MODE_CHALLENGE);
		Assert.Equal(40001, level.getTotalScore(GameMode.MODE_CAREER));
		Assert.Equal(7000, level.getTotalScore(GameMode.MODE_CHALLENGE));
		Assert.Equal(9000, level.getHighScore(GameMode.MODE_CAREER));
		Assert.Equal(0, level.getHighScore(GameMode.MODE_CHALLENGE));
		Assert.True(level.getIsUnLock());
	}
}
