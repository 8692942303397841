/*
 * Nine tracked statistic kinds, each pinned to an explicit value from zero to eight.
 */
using UnityEngine;

public enum STATISTICS_TYPE
{
	TotalShots 					= 0,
	TotalCareerPoints			= 1,
	TotalTimeAttackPoints		= 2,
	HoleinOnes					= 3,
	BulleyeShots				= 4,
	TimeSpentinAir			 	= 5,
	TotalDriveDistance			= 6,
	FurthestDrive 				= 7,
	HighestScoreofSingleShot    = 8,
}
