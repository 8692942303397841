using UnityEngine;

/// <summary>
/// The scenes of the build, made in code as the engine would load them: each holds the objects its
/// scripts use, wired as they expect.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		PlayerLoop.RegisterScene(GameLevel.GAME_LEVEL_START, "StartMenu", StartMenu);
		PlayerLoop.RegisterScene(GameLevel.GAME_LEVEL_NEW_GAME, "StageSelect", StageSelect);
		PlayerLoop.RegisterScene(GameLevel.GAME_LEVEL_OPTION, "Options", Options);
		PlayerLoop.RegisterScene(GameLevel.GAME_LEVEL_LIST, "Leaderboards", Leaderboards);
		for (int i = GameLevel.GAME_LEVEL_SCENE_1; i <= GameLevel.GAME_LEVEL_SCENE_4; i++)
		{
			string name = SceneData.getLevelNameByIndex(i);
			PlayerLoop.RegisterScene(i, name, () => Course(name));
		}
	}
}
