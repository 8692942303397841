using UnityEngine;

/// <summary>
/// The four menu scenes. Clips only last their length here, nothing slides: each group of buttons
/// has its own place on the screen.
/// </summary>
public static partial class Scenes
{
	/// <summary>Scene 0: six buttons that come in after the splash wait.</summary>
	static void StartMenu()
	{
		GameObject go = Kit.Obj("GUI_StartScene", null);
		MenuAudio(go);
		GUI_StartScene menu = go.AddComponent<GUI_StartScene>();
		menu.BT_Career = Picture("BT_Career", null, 120, 480, 240, 80);
		Kit.Anim(menu.BT_Career, "CareerMoveIn", 1f, "CareerMoveOut", 1f, "CareerPress", 0.17f, "CareerClick", 0.17f);
		menu.BT_Challenge = Picture("BT_Challenge", null, 120, 380, 240, 80);
		Kit.Anim(menu.BT_Challenge, "ChallengeMoveIn", 1f, "ChallengeMoveOut", 1f, "ChallengePress", 0.17f, "ChallengeClick", 0.17f);
		menu.BT_Option = Picture("BT_Option", null, 120, 280, 240, 80);
		Kit.Anim(menu.BT_Option, "optionMoveIn", 1f, "optionMoveOut", 1f, "optionPress", 0.17f, "optionClick", 0.17f);
		// These three hide while pressed.
		menu.BT_Rate = Picture("BT_Rate", null, 40, 120, 110, 80);
		menu.BT_List = Picture("BT_List", null, 185, 120, 110, 80);
		menu.BT_Help = Picture("BT_Help", null, 330, 120, 110, 80);
	}

	/// <summary>Scene 1: the four courses, swiped through, with the lock and the unlock progress.</summary>
	static void StageSelect()
	{
		GameObject go = Kit.Obj("GUI_NewGameScene", null);
		MenuAudio(go);
		GUI_NewGameScene select = go.AddComponent<GUI_NewGameScene>();
		for (int i = 0; i < 4; i++)
		{
			select.TT_Background[i] = Kit.Tex("TT_Background[" + i + "]");
			select.TT_Title_Number[i] = Kit.Tex("TT_Title_Number[" + i + "]");
			select.TT_Scene_name[i] = Kit.Tex("TT_Scene_name[" + i + "]");
		}
		// The back picture shows through while the front one fades during a swipe.
		select.background_back = Kit.Gui("background_back", null, select.TT_Background[1], 0, 0, 480, 800);
		select.background_front = Kit.Gui("background_front", null, select.TT_Background[0], 0, 0, 480, 800);
		select.titles = Kit.Obj("titles", null);
		Kit.Anim(select.titles, "titles_move_in", 1f, "titles_move_out", 1f);
		select.title_number = Kit.Gui("title_number", select.titles, select.TT_Title_Number[0], 40, 680, 80, 80);
		select.sceneName = Kit.Gui("sceneName", select.titles, select.TT_Scene_name[0], 130, 680, 310, 80);
		select.image_finger = Picture("image_finger", null, 200, 250, 80, 80);
		Kit.Anim(select.image_finger, "FingerMoveleft", 1f);
		// Shown by the script on a locked course only.
		select.sceneLock = Picture("sceneLock", null, 180, 380, 120, 140);
		Kit.Anim(select.sceneLock, "Lock_appear", 0.5f, "Lock_shake", 0.5f);
		select.sceneLock.active = false;
		select.exp_bar = Picture("exp_bar", null, 177, 160, 125, 20);
		Kit.Anim(select.exp_bar, "exp_bar_move_in", 0.5f, "exp_bar_move_out", 0.5f);
		// The script sets the fill's inset from this corner, as wide as the share of the unlock score.
		select.exp_exp = Picture("exp_exp", select.exp_bar, 0, 0, 0, 14);
		select.exp_exp.transform.position = new Vector3(180f / 480, 163f / 800, 0);
		select.lockText = Kit.Text("lockText", null, 150, 130).gameObject;
		NamedTextures(select);
		select.BT_Back = Kit.Gui("BT_Back", null, select.TT_Back_Normal, 20, 20, 140, 70);
		select.BT_OK = Kit.Gui("BT_OK", null, select.TT_OK_Normal, 320, 20, 140, 70);
	}

	/// <summary>Scene 2: music and sound on/off, reset data with its yes/no dialog, back.</summary>
	static void Options()
	{
		GameObject go = Kit.Obj("GUI_OptionScene", null);
		MenuAudio(go);
		GUI_OptionScene options = go.AddComponent<GUI_OptionScene>();
		NamedTextures(options);
		// Each on/off pair sits side by side; the script trims 20 px off each where they meet.
		options.image_music = Kit.Gui("image_music", null, options.TT_music_on, 40, 600, 160, 80);
		options.BT_music_on = Kit.Gui("BT_music_on", null, options.TT_button_on_pressed, 220, 600, 110, 80);
		options.BT_music_off = Kit.Gui("BT_music_off", null, options.TT_button_off_normal, 330, 600, 110, 80);
		options.image_sound = Kit.Gui("image_sound", null, options.TT_sound_on, 40, 480, 160, 80);
		options.BT_sound_on = Kit.Gui("BT_sound_on", null, options.TT_button_on_pressed, 220, 480, 110, 80);
		options.BT_sound_off = Kit.Gui("BT_sound_off", null, options.TT_button_off_normal, 330, 480, 110, 80);
		options.BT_resetData = Kit.Gui("BT_resetData", null, options.TT_reset_normal, 120, 340, 240, 80);
		// The dialog opens on reset.
		options.restDataContainer = Kit.Obj("restDataContainer", null);
		options.BT_restDate_yes = Picture("BT_restDate_yes", options.restDataContainer, 80, 180, 140, 80);
		options.BT_restDate_no = Picture("BT_restDate_no", options.restDataContainer, 260, 180, 140, 80);
		options.restDataContainer.SetActiveRecursively(false);
		options.BT_back = Kit.Gui("BT_back", null, options.TT_back_normal, 20, 20, 140, 70);
	}

	/// <summary>
	/// Scene 3: Career, Challenge and Statistics; the four course buttons; the lists, filled with bars
	/// copied from the two prefabs as they open.
	/// </summary>
	static void Leaderboards()
	{
		GameObject go = Kit.Obj("GUI_LeaderboardsScene", null);
		MenuAudio(go);
		GUI_LeaderboardsScene boards = go.AddComponent<GUI_LeaderboardsScene>();
		NamedTextures(boards);
		boards.BT_Back = Kit.Gui("BT_Back", null, boards.TT_Back_Normal, 20, 720, 120, 60);
		// The script makes these buttons' clips.
		boards.BT_Career = Picture("BT_Career", null, 120, 560, 240, 80);
		Kit.Anim(boards.BT_Career);
		boards.BT_Challenge = Picture("BT_Challenge", null, 120, 460, 240, 80);
		Kit.Anim(boards.BT_Challenge);
		boards.BT_Statistics = Picture("BT_Statistics", null, 120, 360, 240, 80);
		Kit.Anim(boards.BT_Statistics);

		// Course buttons below them; each is tapped through its own area, which is not drawn.
		boards.SceneButtonContainer = Kit.Obj("SceneButtonContainer", null);
		for (int i = 0; i < 4; i++)
		{
			float y = 270 - i * 80;
			GameObject button = Kit.Obj("BT_Scene_" + (i + 1), boards.SceneButtonContainer);
			Kit.Anim(button);
			GUI_LeaderBoardsSceneButton look = button.AddComponent<GUI_LeaderBoardsSceneButton>();
			look.TT_Background_normal = Kit.Tex("TT_Background_normal");
			look.TT_Background_pressed = Kit.Tex("TT_Background_pressed");
			look.TT_Text_normal = Kit.Tex("TT_Text_normal_" + (i + 1));
			look.TT_Text_pressed = Kit.Tex("TT_Text_pressed_" + (i + 1));
			look.background = Kit.Gui("background", button, null, 120, y, 240, 64);
			look.text = Kit.Gui("text", button, null, 140, y + 12, 200, 40);
			boards.BT_Scene[i] = button;
			boards.BT_SceneArea[i] = Picture("BT_SceneArea_" + (i + 1), boards.SceneButtonContainer, 120, y, 240, 64);
			boards.BT_SceneArea[i].guiTexture.enabled = false;
		}

		// The lists: hidden until one opens. listsContainer scrolls them, in screen heights.
		boards.lists = Kit.Obj("lists", null);
		Kit.Anim(boards.lists, "lists_move_in", 0.67f, "lists_move_out", 0.67f);
		boards.listArea = Picture("listArea", boards.lists, 0, 0, 480, 710);
		boards.listArea.guiTexture.enabled = false;
		boards.listsContainer = Kit.Obj("listsContainer", boards.lists);
		boards.list_Career = ListTop("list_Career", boards.listsContainer);
		boards.list_Challenge = ListTop("list_Challenge", boards.listsContainer);
		boards.list_Achievment = ListTop("list_Achievment", boards.listsContainer);
		boards.list_Statistics = ListTop("list_Statistics", boards.listsContainer);
		boards.lists.SetActiveRecursively(false);

		// Bars are copied to 0.1 screen widths right of the list's top.
		boards.PF_List_Bar = PlayerLoop.Prefab(() =>
		{
			GameObject bar = Kit.Obj("PF_List_Bar", null);
			ListBar list = bar.AddComponent<ListBar>();
			list.textInfo = Kit.Text("textInfo", bar, 0, 0);
			list.textValue = Kit.Text("textValue", bar, 250, 0);
			list.fonts = Fonts("fonts");
			return bar;
		});
		boards.PF_Achievement_Bar = PlayerLoop.Prefab(() =>
		{
			GameObject bar = Kit.Obj("PF_Achievement_Bar", null);
			AchievementBar achievement = bar.AddComponent<AchievementBar>();
			achievement.background_mask = Picture("background_mask", bar, 0, -160, 480, 176);
			achievement.GT_title = Kit.Text("GT_title", bar, 40, 0);
			achievement.GT_score = Kit.Text("GT_score", bar, 400, 0);
			achievement.GT_discription_0 = Kit.Text("GT_discription_0", bar, 40, -50);
			achievement.GT_discription_1 = Kit.Text("GT_discription_1", bar, 40, -90);
			achievement.FT_title = Fonts("FT_title");
			achievement.FT_discription = Fonts("FT_discription");
			return bar;
		});
	}

	/// <summary>The menu music, looping, and one source for the button clicks.</summary>
	static void MenuAudio(GameObject go)
	{
		AudioControler audio = go.AddComponent<AudioControler>();
		audio.AC_background = Kit.Sound("AC_background", 60f);
		audio.AC_buttonPressed = Kit.Sound("AC_buttonPressed", 0.2f);
		audio.AC_buttonUnPressed = Kit.Sound("AC_buttonUnPressed", 0.2f);
		audio.backgroundSound = Kit.Obj("backgroundSound", go);
		Kit.Audio(audio.backgroundSound, audio.AC_background).loop = true;
		audio.buttonSound = Kit.Obj("buttonSound", go);
		Kit.Audio(audio.buttonSound, audio.AC_buttonPressed);
	}

	/// <summary>A picture whose texture is named after its object.</summary>
	static GameObject Picture(string name, GameObject parent, float x, float y, float width, float height)
	{
		return Kit.Gui(name, parent, Kit.Tex(name), x, y, width, height);
	}

	/// <summary>A list's top: its first bar is at 688 px while the list is unscrolled.</summary>
	static GameObject ListTop(string name, GameObject listsContainer)
	{
		GameObject list = Kit.Obj(name, listsContainer);
		list.transform.localPosition = new Vector3(0, 0.86f, 0);
		return list;
	}

	/// <summary>Mini, small, middle and large.</summary>
	static Font[] Fonts(string field)
	{
		string[] sizes = { "mini", "small", "middle", "large" };
		Font[] fonts = new Font[sizes.Length];
		for (int i = 0; i < sizes.Length; i++)
		{
			fonts[i] = new Font { name = field + "_" + sizes[i] };
		}
		return fonts;
	}
}
