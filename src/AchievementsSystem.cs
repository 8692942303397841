/*
 * Tracks game achievements as static flags that event hooks raise from per-event values, running
 * counters and cumulative StatisticsSystem totals. onStart loads a subset of the flags from
 * GameData.achivements and clears most streak counters. The on* hooks are then called as play
 * happens; each one sets a flag once its condition holds and never clears one. onEnd copies the
 * same subset back and asks GameData to persist it, so flags outside that subset live only in
 * memory. Streak counts are kept in private static ints that outlast a single level.
 */
using UnityEngine;

public class AchievementsSystem
{
	public static bool LongShot = false;
	public static bool FirstPotOfGold = false;
	public static bool ForePlay = false;
	public static bool SilverSwerver = false;
	public static bool Goldwinger = false;
	public static bool AllInOneGo = false;
	public static bool TopScorer = false;
	public static bool FiveSerial = false;
	public static bool LongerBetter = false;
	public static bool ThreeLittlePigs = false;
	public static bool WatchOutAliens = false;
	public static bool EveryShotTells = false;
	public static bool WayToPro = false;
	public static bool DownToEarth = false;
	public static bool OnTheJourney = false;
	public static bool Zathura = false;
	public static bool ChallengeMaster = false;
	public static bool BeingLegend = false;
	public static bool HeyBigHero = false;
	public static bool ANarrowEscapeFromDeath = false;
	public static bool HydrogenBalloon = false;
	public static bool PeriarthritisOfShoulder = false;
	public static bool Geek = false;
	public static bool HomeRabbitHome = false;
	public static bool Zen = false;
	public static bool DigInToTheCore = false;

	/// <summary>
	/// Counters behind the streak achievements; each is compared with == against its target, so it
	/// must reach the target exactly by stepping one at a time.
	/// </summary>
	private static int FiveSerialCount = 0;
	private static int LongerBetterCount = 0;
	private static int EveryShotTellsCount = 0;
	private static int ZathuraCount = 0;
	private static int DownToEarthCount = 0;

	/// <summary>
	/// Clears four of the five counters; ZathuraCount is left alone, so challenge rounds keep
	/// accumulating across onStart calls.
	/// </summary>
	private static void resetCounters ()
	{
		FiveSerialCount = 0;
		LongerBetterCount = 0;
		EveryShotTellsCount = 0;
		DownToEarthCount = 0;
	}

	/// <summary>
	/// Index layout of GameData.achivements: slots 0 to 11, 13, 15 and 16 map to the flags below,
	/// and slots 12 and 14 are neither read nor written here. saveAchievements must use the same
	/// mapping, or saved progress lands on the wrong flag.
	/// </summary>
	private static void readAchievements ()
	{
		LongShot = GameData.achivements [0];
		FirstPotOfGold = GameData.achivements [1];
		TopScorer = GameData.achivements [2];
		FiveSerial = GameData.achivements [3];
		LongerBetter = GameData.achivements [4];
		EveryShotTells = GameData.achivements [5];
		WayToPro = GameData.achivements [6];
		OnTheJourney = GameData.achivements [7];
		Zathura = GameData.achivements [8];
		ChallengeMaster = GameData.achivements [9];
		BeingLegend = GameData.achivements [10];
		HeyBigHero = GameData.achivements [11];
		HydrogenBalloon = GameData.achivements [13];
		HomeRabbitHome = GameData.achivements [15];
		DigInToTheCore = GameData.achivements [16];
	}

	private static void saveAchievements ()
	{
		GameData.achivements [0] = LongShot;
		GameData.achivements [1] = FirstPotOfGold;
		GameData.achivements [2] = TopScorer;
		GameData.achivements [3] = FiveSerial;
		GameData.achivements [4] = LongerBetter;
		GameData.achivements [5] = EveryShotTells;
		GameData.achivements [6] = WayToPro;
		GameData.achivements [7] = OnTheJourney;
		GameData.achivements [8] = Zathura;
		GameData.achivements [9] = ChallengeMaster;
		GameData.achivements [10] = BeingLegend;
		GameData.achivements [11] = HeyBigHero;
		GameData.achivements [13] = HydrogenBalloon;
		GameData.achivements [15] = HomeRabbitHome;
		GameData.achivements [16] = DigInToTheCore;
		GameData.saveAchivements ();
	}

	/// <summary>
	/// Must run before the hooks, so that earned flags are loaded and earlier streaks do not carry
	/// into this run.
	/// </summary>
	public static void onStart ()
	{
		readAchievements ();
		resetCounters ();
	}

	public static void onEnd ()
	{
		saveAchievements ();
	}

	public static void onShotDistance (float distance)
	{
		if(!LongShot && distance > 200)
		{
			LongShot = true;
		}
	}

	public static void onScore (int score)
	{
		if(!FirstPotOfGold && score > 0)
		{
			FirstPotOfGold = true;
		}

		if(!TopScorer && score >= 45000)
		{
			TopScorer = true;
		}

		// Ten consecutive scoring shots unlock it; any score of zero or below resets the streak,
		// so nine scores followed by a 0 start again from 0.
		if(!LongerBetter)
		{
			if(score > 0)
			{
				LongerBetterCount++;
			}
			else
			{
				LongerBetterCount = 0;
			}

			if(LongerBetterCount == 10)
			{
				LongerBetter = true;
			}
		}

		// In career mode the target is the current level's field count times its repeat count; for
		// example, 6 fields repeated 3 times needs 18 scoring shots in a row.
		if(GameMode.getMode() == GameMode.MODE_CAREER)
		{
			if(!EveryShotTells)
			{
				if(score > 0)
				{
					EveryShotTellsCount++;
				}
				else
				{
					EveryShotTellsCount = 0;
				}

				if(EveryShotTellsCount == LevelManager.getCurrentLevel().getCountFilds() * LevelManager.getCurrentLevel().getRepeatTimes())
				{
					EveryShotTells = true;
				}
			}
		}

		// These read cumulative StatisticsSystem totals, so they can unlock on any call, even one
		// with a zero score.
		if(!WayToPro && StatisticsSystem.TotalCareerPoints >= 250000)
		{
			WayToPro = true;
		}

		if(!OnTheJourney && StatisticsSystem.TotalChallengePoints >= 250000)
		{
			OnTheJourney = true;
		}

		if(!ChallengeMaster && StatisticsSystem.TotalChallengePoints >= 2500000)
		{
			ChallengeMaster = true;
		}
	}

	/// <summary>
	/// Medals cascade: gold also grants the silver and bronze achievements, and silver also grants
	/// the bronze one. DownToEarth comes only with gold or silver, and only while isDown holds.
	/// </summary>
	public static void onMedalLevel (int level)
	{
		bool isDown = false;
		if(DownToEarthCount == LevelManager.getCurrentLevel().getCountFilds() * LevelManager.getCurrentLevel().getRepeatTimes())
		{
			isDown = true;
		}
		switch (level)
		{
			case MedalLevel.GOLD:
				if(!Goldwinger)
				{
					Goldwinger = true;
				}
				if(!SilverSwerver)
				{
					SilverSwerver = true;
				}
				if(!ForePlay)
				{
					ForePlay = true;
				}
				if(!DownToEarth && isDown)
				{
					DownToEarth = true;
				}
				break;
			case MedalLevel.SILVER:
				if(!SilverSwerver)
				{
					SilverSwerver = true;
				}
				if(!ForePlay)
				{
					ForePlay = true;
				}
				if(!DownToEarth && isDown)
				{
					DownToEarth = true;
				}
				break;
			case MedalLevel.BRONZE:
				if(!ForePlay)
				{
					ForePlay = true;
				}
				break;
			default:
				break;
		}
	}

	public static void onCompleteRound ()
	{
		// Counts completed challenge rounds while the flag is unset; the 100th round unlocks it.
		if(!Zathura && GameMode.getMode() == GameMode.MODE_CHALLENGE)
		{
			ZathuraCount++;
			if(ZathuraCount == 100)
			{
				Zathura = true;
			}
		}

		Level [] levels = LevelManager.getAllLevels();
		// Every level's challenge total must reach 700000. The loop stops at the first level
		// below the threshold and unlocks only when it reaches the last index, so an empty level
		// list unlocks nothing.
		for (int i = 0; i < levels.Length; i++)
		{
			if(levels [i].getTotalScore(GameMode.MODE_CHALLENGE) < 700000)
			{
				break;
			}
			if(i == levels.Length - 1 && !BeingLegend)
			{
				BeingLegend = true;
			}
		}

		// Same all-levels rule as above, with a threshold of 1000000 per level.
		for (int i = 0; i < levels.Length; i++)
		{
			if(levels [i].getTotalScore(GameMode.MODE_CHALLENGE) < 1000000)
			{
				break;
			}
			if(i == levels.Length - 1 && !HeyBigHero)
			{
				HeyBigHero = true;
			}
		}
	}

	/// <summary>
	/// Unlocks once the cumulative StatisticsSystem.TimeSpentInAir reaches 1 * 60 * 60 = 3600.
	/// </summary>
	public static void onTimeInAir (float time)
	{
		if(!HydrogenBalloon && StatisticsSystem.TimeSpentInAir >= 1 * 60 * 60)
		{
			HydrogenBalloon = true;
		}
	}

	public static void onBullEye (bool yes)
	{
		if (!DigInToTheCore && StatisticsSystem.BullEyeShots >= 100) {
			DigInToTheCore = true;
		}
	}

	public static void onShot (bool yes)
	{
		if(!PeriarthritisOfShoulder && StatisticsSystem.TotalShots >= 1000)
		{
			PeriarthritisOfShoulder = true;
		}
	}

	/// <summary>
	/// Five hole-in-ones in a row unlock FiveSerial, and a call with yes false resets the run: yes,
	/// yes, no, yes leaves the count at 1.
	/// </summary>
	public static void onHoldInOne (bool yes)
	{
		if (!FiveSerial)
		{
			if (yes)
			{
				FiveSerialCount++;
			}
			else
			{
				FiveSerialCount = 0;
			}
			if (FiveSerialCount == 5)
			{
				FiveSerial = true;
			}
		}

		// Checked on every call, hit or miss, against the cumulative StatisticsSystem.HoleInOnes.
		if (!HomeRabbitHome && StatisticsSystem.HoleInOnes >= 100)
		{
			HomeRabbitHome = true;
		}
	}

}
