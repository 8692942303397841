/*
 * Maps the four level scene names to scene indices 4 to 7 and back. init builds one Level per
 * scene, with its unlock scores and three Fields, and registers each with LevelManager under its
 * name. init is guarded by isInit, so a call made after the flag is set returns without adding any
 * levels. The unlock scores are copied from GameLevel constants into the static arrays at that
 * moment.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneData
{
	public const string LEVLEL_TYFQ_STR = "Scene_01_TYFQ";
	public const string LEVLEL_GKSM_STR = "Scene_02_GKSM";
	public const string LEVLEL_RDFQ_STR = "Scene_03_RDFQ";
	public const string LEVLEL_BFZY_STR = "Scene_04_BFZY";
	/// <summary>
	/// Indexed in the order init builds levels: slot i belongs to the level at scene index i+4. For
	/// example, BFZY, at index 5, uses slot 1.
	/// </summary>
	public static int[] UnlockScoreInScene = new int[5];

	private static Dictionary<string, int> sceneDictionary;
	public static int[] UnlockScoreInTime = new int[5];
	public static bool isInit = false;
	/// <returns>-1为非法名称</returns>
	public static int getLevelIndexByName(string name)
	{
		// Any name that is not one of the four constants, null included, falls to default and
		// keeps -1.
		int sceneIndex = -1;
		switch (name)
		{
			case LEVLEL_TYFQ_STR:
				sceneIndex = 4;
				break;

			case LEVLEL_GKSM_STR:
				sceneIndex = 6;
				break;

			case LEVLEL_RDFQ_STR:
				sceneIndex = 7;
				break;

			case LEVLEL_BFZY_STR:
				sceneIndex = 5;
				break;
			default:
				break;
		}
		return sceneIndex;
	}

	public static string getLevelNameByIndex(int index)
	{
		// The inverse of getLevelIndexByName; any index other than 4 to 7 returns null.
		string name = null;
		switch (index)
		{
			case 4:
				name = LEVLEL_TYFQ_STR;
				break;

			case 6:
				name = LEVLEL_GKSM_STR;
				break;

			case 7:
				name = LEVLEL_RDFQ_STR;
				break;

			case 5:
				name = LEVLEL_BFZY_STR;
				break;
			default:
				break;
		}
		return name;
	}

	public static void init()
	{
		// init runs at most once; the arrays and registered levels persist in static state.
		if (isInit == true)
		{
			return;
		}
		// Slots 0 to 4 are copied from GameLevel here, so later changes to those constants are not
		// reflected.
		UnlockScoreInScene[0] = GameLevel.UNLOCK_CAREER_SCENE_0;
		UnlockScoreInScene[1] = GameLevel.UNLOCK_CAREER_SCENE_1;
		UnlockScoreInScene[2] = GameLevel.UNLOCK_CAREER_SCENE_2;
		UnlockScoreInScene[3] = GameLevel.UNLOCK_CAREER_SCENE_3;
		UnlockScoreInScene[4] = GameLevel.UNLOCK_CAREER_SCENE_4;

		UnlockScoreInTime[0] = GameLevel.UNLCOK_TIME_SCENE_0;
		UnlockScoreInTime[1] = GameLevel.UNLCOK_TIME_SCENE_1;
		UnlockScoreInTime[2] = GameLevel.UNLCOK_TIME_SCENE_2;
		UnlockScoreInTime[3] = GameLevel.UNLCOK_TIME_SCENE_3;
		UnlockScoreInTime[4] = GameLevel.UNLCOK_TIME_SCENE_4;

		// Each level is named by its scene constant, so the key given to LevelManager.addLevel is
		// the same string that getLevelIndexByName accepts.
		Level level = new Level();
		level.setName(LEVLEL_TYFQ_STR);
		level.setUnlockScore(UnlockScoreInScene[0]);
		level.unlockScoreInTime = UnlockScoreInTime[0];

		Field field = new Field();
		// Each Field gets two positions, a surface name, a number and a wind direction. They are
		// added to the level in the order written here.
		field.set(new Vector3(22.85288f, 2.069454f, 3.748726f), new Vector3(14.17074f, 2.029500f, 8.114392f),
					"polySurface174", 0f, WindDirection.Right);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(-8.200392f, 2.079339f, -2.424907f), new Vector3(14.17074f, 2.0295f, 8.114392f),
					"polySurface174", 0f, WindDirection.Right);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(-22.44852f, 5.967289f, 2.637121f), new Vector3(-5.687998f, 1.175f, 17.07787f), "polySurface177", 0.2f, WindDirection.Left);
		level.addField(field);

		LevelManager.addLevel(level.getName(), level);

		level = new Level();
		level.setName(LEVLEL_BFZY_STR);
		level.setUnlockScore(UnlockScoreInScene[1]);
		level.unlockScoreInTime = UnlockScoreInTime[1];

		field = new Field();
		field.set(new Vector3(-12.72752f, 7.367173f, 51.4401f), new Vector3(-12.9974f, 7.193000f, 42.1862f), "polySurface51", 0f, WindDirection.Right);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(-10.30482f, 7.229992f, 36.1832f), new Vector3(0.03005811f, 7.0742292f, -0.2196594f), "polySurface53", 0.2f, WindDirection.Left);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(20.19939f, 8.391421f, 90.34444f), new Vector3(-12.9974f, 7.193000f, 42.1862f), "polySurface51", 0.5f, WindDirection.Right);
		level.addField(field);
		LevelManager.addLevel(level.getName(), level);

		isInit = true;

		level = new Level();
		level.setName(LEVLEL_GKSM_STR);
		level.setUnlockScore(UnlockScoreInScene[2]);
		level.unlockScoreInTime = UnlockScoreInTime[2];

		field = new Field();
		field.set(new Vector3(34.97421f, 0.2164049f, -25.31394f), new Vector3(23.53567f, -0.07316933f, -1.581564f), "polySurface71", 0.2f, WindDirection.Right);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(-28.13661f, 0.9709285f, -29.5331f), new Vector3(-0.15155f, -0.0163215f, -9.51168f), "polySurface68", 0.5f, WindDirection.Right);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(-19.80889f, 7.177622f, -9.722043f), new Vector3(23.53567f, -0.07316933f, -1.581564f), "polySurface71", 0.8f, WindDirection.Left);
		level.addField(field);
		LevelManager.addLevel(level.getName(), level);

		level = new Level();
		level.setName(LEVLEL_RDFQ_STR);
		level.setUnlockScore(UnlockScoreInScene[3]);
		level.unlockScoreInTime = UnlockScoreInTime[3];

		field = new Field();
		field.set(new Vector3(39.19896f, 0.4766998f, -63.27906f), new Vector3(95.44927f, 1.35f, -47.5103f), "polySurface43", 0.7f, WindDirection.Left);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(-3.322289f, 1.653228f, -2.721898f), new Vector3(57.98079f, 1.302000f, -6.199276f), "polySurface47", 1f, WindDirection.Left);
		level.addField(field);

		field = new Field();
		field.set(new Vector3(94.61932f, 1.390504f, -46.05516f), new Vector3(-3.961906f, 1.61f, -7.078419f), "polySurface37", 1.4f, WindDirection.Right);
		level.addField(field);
		LevelManager.addLevel(level.getName(), level);
	}
}
