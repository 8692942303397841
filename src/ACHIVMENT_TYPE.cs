/*
 * Lists seventeen achievement kinds, numbered consecutively from zero.
 */
using UnityEngine;

public enum ACHIVMENT_TYPE
{
	/// <summary>
	/// Later members take implicit values, so reordering or inserting shifts them.
	/// </summary>
	LongShot = 0,
	FirstPotOfGold,
	TopScorer,
	FiveSerial,
	LongerBetter,
	EveryShotTells,
	WayToPro,
	OnTheJourney,
	Zathura,
	TimeTraveler,
	BeingLegend,
	HeyBigHero,
	NarrowEscape,
	HydrogenBalloon,
	SwingSwing,
	HomeRabbitHome,
	DigInToTheCore
}
