/*
 * Keeps play statistics in static fields that gameplay events update. onStart loads nine of them
 * from GameData.statistics, and onEnd writes the same nine back by the same slot order. The two
 * accuracy ratios, the medal, round, perfect and technical counts are kept in memory only, so they
 * start from their last value each run. Shot counting must happen before the accuracy updates,
 * because those divide by TotalShots.
 */
using UnityEngine;

public class StatisticsSystem
{
	public static int TotalShots = 0;
	public static int TotalCareerPoints = 0;
	public static int TotalChallengePoints = 0;
	public static int HoleInOnes = 0;
	public static float AccuracyOfHoleInOnes = 0;
	public static int BullEyeShots = 0;
	public static float AccuracyOfBullEyeShots = 0;

	public static float TimeSpentInAir = 0;

	public static int PerfectShots = 0;

	public static int TechnicalShots = 0;

	public static float TotalDriveDistance = 0;
	public static float FurthestDrive = 0;
	public static int HighestScoreOfSingleShot = 0;
	public static int TotalRounds = 0;
	public static int TotalMedals = 0;
	public static int TotalGoldMedals = 0;
	public static int TotalSilverMedals = 0;
	public static int TotalBronzeMedals = 0;

	public StatisticsSystem()
	{
	}
	#region internal function
	private static void readStatistics()
	{
		// Slot order 0 to 8 must match saveStatistics, or values move between statistics across
		// sessions.
		TotalShots = GameData.statistics[0];
		TotalCareerPoints = GameData.statistics[1];
		TotalChallengePoints = GameData.statistics[2];
		HoleInOnes = GameData.statistics[3];
		BullEyeShots = GameData.statistics[4];
		TimeSpentInAir = GameData.statistics[5];
		TotalDriveDistance = GameData.statistics[6];
		FurthestDrive = GameData.statistics[7];
		HighestScoreOfSingleShot = GameData.statistics[8];
	}

	private static void saveStatistics()
	{
		GameData.statistics[0] = TotalShots;
		GameData.statistics[1] = TotalCareerPoints;
		GameData.statistics[2] = TotalChallengePoints;
		GameData.statistics[3] = HoleInOnes;
		GameData.statistics[4] = BullEyeShots;
		// The float totals are truncated when saved; for example, 12.7 seconds in the air is
		// stored as 12 and reloaded as 12.0.
		GameData.statistics[5] = (int)TimeSpentInAir;
		GameData.statistics[6] = (int)TotalDriveDistance;
		GameData.statistics[7] = (int)FurthestDrive;
		GameData.statistics[8] = HighestScoreOfSingleShot;

	}

	#endregion internal function

	#region event to update

	/// <summary>
	/// Call it onStart
	/// </summary>
	public static void onStart()
	{
		readStatistics();
	}

	/// <summary>
	/// Call it onEnd
	/// </summary>
	public static void onEnd()
	{
		saveStatistics();
	}

	public static void onShotDistance(float distance)
	{
		TotalDriveDistance += distance;
		// The furthest drive changes only on a strictly longer shot.
		if (distance > FurthestDrive)
		{
			FurthestDrive = distance;
		}
	}

	public static void onScore(int score)
	{
		// Points go to the career or challenge total by mode; in any other mode a score only
		// affects the highest single score.
		if (GameMode.getMode() == GameMode.MODE_CAREER)
		{
			TotalCareerPoints += score;
		}
		if (GameMode.getMode() == GameMode.MODE_CHALLENGE)
		{
			TotalChallengePoints += score;
		}
		if (score > HighestScoreOfSingleShot)
		{
			HighestScoreOfSingleShot = score;
		}
	}

	public static void onMedalLevel(int level)
	{
		// Values other than the three medal constants are ignored and do not change TotalMedals.
		switch (level)
		{
			case MedalLevel.GOLD:
				TotalGoldMedals++;
				TotalMedals++;
				break;
			case MedalLevel.SILVER:
				TotalSilverMedals++;
				TotalMedals++;
				break;
			case MedalLevel.BRONZE:
				TotalBronzeMedals++;
				TotalMedals++;
				break;
			default:
				break;
		}
	}

	public static void onCompleteRound()
	{
		TotalRounds++;
	}

	public static void onTimeInAir(float time)
	{
		TimeSpentInAir += time;
	}

	public static void onBullEye(bool yes)
	{
		if (yes)
		{
			BullEyeShots++;
			// The ratio uses TotalShots at this moment. Example: 3 bull's-eyes over 12 shots gives
			// 0.25; with TotalShots still 0, the float division yields Infinity.
			AccuracyOfBullEyeShots = (float)BullEyeShots / TotalShots;
		}
	}

	public static void onShot(bool yes)
	{
		// A false argument changes nothing.
		if (yes)
		{
			TotalShots++;
		}
	}

	public static void onHoldInOne(bool yes)
	{
		if (yes)
		{
			HoleInOnes++;
			AccuracyOfHoleInOnes = (float)HoleInOnes / TotalShots;
		}
	}

	#endregion event to update
}
