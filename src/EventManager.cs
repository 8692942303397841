/// <summary>
/// Hands each game event to StatisticsSystem first and then AchievementsSystem, which reads the
/// totals just counted.
/// </summary>
public class EventManager
{
	public static void onStart()
	{
		StatisticsSystem.onStart();
		AchievementsSystem.onStart();
	}

	/// <summary>
	/// Also stores the statistics and achievements and flushes them, so they survive a restart.
	/// </summary>
	public static void onEnd()
	{
		StatisticsSystem.onEnd();
		AchievementsSystem.onEnd();
		GameData.saveStatistics();
		GameData.saveData();
	}

	public static void onShot(bool yes)
	{
		StatisticsSystem.onShot(yes);
		AchievementsSystem.onShot(yes);
	}

	public static void onScore(int score)
	{
		StatisticsSystem.onScore(score);
		AchievementsSystem.onScore(score);
	}

	public static void onBullEye(bool yes)
	{
		StatisticsSystem.onBullEye(yes);
		AchievementsSystem.onBullEye(yes);
	}

	public static void onHoldInOne(bool yes)
	{
		StatisticsSystem.onHoldInOne(yes);
		AchievementsSystem.onHoldInOne(yes);
	}

	public static void onCompleteRound()
	{
		StatisticsSystem.onCompleteRound();
		AchievementsSystem.onCompleteRound();
	}

	public static void onMedalLevel(int level)
	{
		StatisticsSystem.onMedalLevel(level);
		AchievementsSystem.onMedalLevel(level);
	}

	public static void onTimeInAir(float time)
	{
		StatisticsSystem.onTimeInAir(time);
		AchievementsSystem.onTimeInAir(time);
	}

	public static void onShotDistance(float distance)
	{
		StatisticsSystem.onShotDistance(distance);
		AchievementsSystem.onShotDistance(distance);
	}
}
