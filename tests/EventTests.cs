/*
 * Feeds one career shot through the event hooks from onStart to onEnd, reloads the saved store and
 * checks the counted statistics and the unlocked achievements.
 */
using Xunit;

public class EventTests
{
	[Fact]
	public void AShotsEventsAreCountedSavedAndUnlockAchievements()
	{
		Prefs.Fresh();
		SceneData.init();
		GameMode.setMode(GameMode.MODE_CAREER);
		LevelManager.setCurrentLevel("Scene_01_TYFQ");

		EventManager.onStart();
		EventManager.onShot(true);
		EventManager.onScore(250000);
		EventManager.onBullEye(true);
		EventManager.onHoldInOne(false);
		EventManager.onShotDistance(12.5f);
		EventManager.onEnd();

		Prefs.Reload();
		Assert.Equal(1, GameData.statistics[(int)STATISTICS_TYPE.TotalShots]);
		Assert.Equal(250000, GameData.statistics[(int)STATISTICS_TYPE.TotalCareerPoints]);
		Assert.Equal(1, GameData.statistics[(int)STATISTICS_TYPE.BulleyeShots]);
		// The 12.5 shot distance is expected back as 12, a whole number.
		Assert.Equal(12, GameData.statistics[(int)STATISTICS_TYPE.FurthestDrive]);
		Assert.True(GameData.achivements[(int)ACHIVMENT_TYPE.FirstPotOfGold]);
		// Reached only because the career total was counted before the achievements looked.
		Assert.True(GameData.achivements[(int)ACHIVMENT_TYPE.WayToPro]);
		// LongShot stays locked after a 12.5 drive.
		Assert.False(GameData.achivements[(int)ACHIVMENT_TYPE.LongShot]);
	}
}
