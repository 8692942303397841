/// <summary>
/// Names audio clips: menu and scene-entrance music first, then effects for buttons, environments,
/// ball flicks, targets, score levels, countdowns, number growth, ground hits and the hole; values
/// count up from zero, so inserting a member renumbers all after it.
/// </summary>
public enum AUDIO_NAME
{
	// Music
	Music_Menu = 0,
	Music_SceneEntrance,
	Music_SceneEntrance_Countryside,
	Music_SceneEntrance_Desert,
	Music_SceneEntrance_Beach,
	Music_SceneEntrance_Storm,
	
	ButtonPress,
	Environment,
	Environment_Beach,
	Environment_Countryside,
	Environment_Storm,
	FlickBall,
	FlickBall_InAir,
	Target,
	Target_Good,
	Target_Great,
	Target_Excellent,
	Target_Brilliant,
	ScoreLevel,
	ScoreLevel_Oops,
	ScoreLevel_Good,
	ScoreLevel_Great,	
	ScoreLevel_Excellent,
	ScoreLevel_Brilliant,
	ScoreLevel_HoleInOne,
	ScoreLevel_Perfect,
	CountDown,
	CountDown_3,
	CountDown_2,
	CountDown_1,
	CountDown_Go,

	NumGrow,
	HitsGround,
	Hole,
}
