using UnityEngine;

/// <summary>
/// Plays a course scene of the example as a user would.
/// </summary>
static class Play
{
	/// <summary>The first course in the mode, as the stage select loads it, waiting for the first flick.</summary>
	public static Host Start(int mode)
	{
		Prefs.Fresh();
		GameData.saveFirstInGameFalse();
		return Load(mode);
	}

	public static Host Load(int mode)
	{
		GameLevel.isTutorial = false;
		GameMode.setMode(mode);
		GameLevel.level = GameLevel.GAME_LEVEL_SCENE_1;
		Host host = new Host();
		host.Start(GameLevel.GAME_LEVEL_SCENE_1);
		host.Wait(0.1f);
		Until(host, PlayState.State.PLAY_FLICK);
		host.Wait(0.3f);
		return host;
	}

	public static void Until(Host host, PlayState.State state)
	{
		for (int i = 0; i < 900 && PlayState.getState() != state; i++)
		{
			host.Wait(0.1f);
		}
	}

	/// <summary>A straight flick up from the lower half at 2500 pixels a second.</summary>
	public static void Flick(Host host)
	{
		host.Drag(240, 100, 240, 400, 0.12f);
	}

	/// <summary>Flicks, waits for the ball to stop and taps the score panel away.</summary>
	public static void Shot(Host host)
	{
		Until(host, PlayState.State.PLAY_FLICK);
		host.Wait(0.3f);
		Flick(host);
		Until(host, PlayState.State.PLAY_SCORE);
		host.Wait(0.5f);
		host.Tap(240, 600);
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
