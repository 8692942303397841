/*
 * Builds a whole course scene from plain objects and wires every reference between the game's
 * components by hand. Course is the shared builder: it initialises SceneData, looks up the level
 * by name and creates objects in a fixed order, for the reasons the inline comments give. Ground
 * walks the level's fields to place one green per surface name, plus a wide ground under the
 * lowest point. The UI builders all go through Hidden, Button and Number, so every picture starts
 * hidden and takes a texture of its own name. Clip attaches function events at set times.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The four course scenes: one builder, each with its course's name. The greens are ground
/// patches named after SceneData's surfaces, with the cup as first child, over wide ground that
/// catches every other shot.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Used as the x and z scale of every green, so each patch is 20 by 20 units.
	/// </summary>
	const float GreenSize = 20f;

	/// <summary>
	/// Shared by every course; the level name only decides which fields Ground turns into greens.
	/// The Initer component is attached at the very end, by Tutorial, to the holder object made
	/// second, because it needs the playing and score panels built further down.
	/// </summary>
	static void Course(string name)
	{
		SceneData.init();
		// Read only by Ground; the rest of the scene is the same for every course.
		Level level = LevelManager.getLevelByName(name);

		// The camera first, so its touch classification is done before the ball reads it.
		GameObject cameraObject = Kit.Obj("Main Camera", null);
		cameraObject.AddComponent<Camera>();
		// Its ball and countDown fields are set further down, once those objects exist.
		CameraController cameraCtrl = cameraObject.AddComponent<CameraController>();
		Kit.Anim(cameraObject, "CameraIntro", 2f);
		cameraObject.AddComponent<QuitGame>();
		// The tutorial next, so a tap that ends it is not also read by the ball.
		GameObject initerObject = Kit.Obj("Initer", null);

		GameObject flag = Kit.Obj("Flag", null);
		flag.AddComponent<Renderer>();
		// The wind vane is placed in front of the camera and moves with it.
		GameObject vane = Kit.Obj("Vane", cameraObject);
		vane.AddComponent<Renderer>();
		GameObject buddy = Kit.Obj("Buddy", null);
		buddy.AddComponent<Renderer>();

		// All ball behaviour sits on one object; the wiring below points the controller and the
		// score keeper at the flag, camera, vane, buddy and playing panel.
		GameObject ball = Kit.Obj("Ball", null);
		GolfBallControler ballCtrl = ball.AddComponent<GolfBallControler>();
		UserScore userScore = ball.AddComponent<UserScore>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<TrailRenderer>();
		ball.AddComponent<GolfBallCollision>();
		cameraCtrl.ball = ball.transform;

		// Built after the ball and before the UI; it switches GameMode for its field walk and puts
		// it back.
		Ground(level);

		GameObject ui = Kit.Obj("UIController", null);
		UIController uiCtrl = ui.AddComponent<UIController>();
		uiCtrl.ball = ball;
		// Each builder hangs its panel under the UIController object and returns the component
		// that the ball, score keeper or tutorial must reference. Result returns nothing because
		// nothing outside it refers to its panel.
		UIPlaying playing = Playing(ui, uiCtrl);
		UIScore score = Score(ui, ball);
		UIPause pause = Pause(ui, uiCtrl);
		Result(ui, uiCtrl, userScore);

		// Starts with its picture hidden, like the guide and the countdown below.
		GameObject start = Kit.Gui("UIStart", ui, Kit.Tex("UIStart"), 90, 350, 300, 100);
		start.guiTexture.enabled = false;
		start.AddComponent<UIStart>();

		GameObject guide = Kit.Gui("UIGuide", ui, Kit.Tex("UIGuide"), 0, 0, 20, 40);
		guide.guiTexture.enabled = false;
		// The guide, the ball controller and the score keeper all take the flag's transform as
		// their target.
		guide.AddComponent<UIGuide>().target = flag.transform;

		GameObject countDownObject = Kit.Obj("UICountDown", ui);
		// Half the screen on both axes, so the countdown pictures sit centred.
		countDownObject.transform.position = new Vector3(0.5f, 0.5f, 0);
		countDownObject.AddComponent<GUITexture>().enabled = false;
		UICountDown countDown = countDownObject.AddComponent<UICountDown>();
		countDown.textureReady = Kit.Tex("textureReady");
		countDown.textureGo = Kit.Tex("textureGo");
		// A 2.4 s clip with three events: changeToReady at 0 s, changeToGo at 1.2 s and
		// endAnimation at 2.4 s, exactly the clip's length.
		Clip(countDownObject, "CountDown", 2.4f, 0f, "changeToReady", 1.2f, "changeToGo", 2.4f, "endAnimation");
		cameraCtrl.countDown = countDown;

		// The Camera added at the top is fetched back from its object here.
		ballCtrl.followedCamera = cameraObject.GetComponent<Camera>();
		ballCtrl.target = flag.transform;
		ballCtrl.vane = vane.transform;
		ballCtrl.buddy = buddy.transform;
		ballCtrl.uiPlaying = playing.gameObject;
		userScore.ball = ball.transform;
		userScore.target = flag.transform;
		userScore.uiPlaying = playing;
		userScore.textureNormal = Kit.Tex("textureNormal");
		userScore.textureGood = Kit.Tex("textureGood");
		userScore.textureGreat = Kit.Tex("textureGreat");
		userScore.textureExcellent = Kit.Tex("textureExcellent");
		userScore.textureBrilliant = Kit.Tex("textureBrilliant");

		// Needs the playing and score panels built above; the Initer lands on the holder object
		// created just after the camera.
		Tutorial(initerObject, ballCtrl, cameraCtrl, uiCtrl, playing, score);
		// Depends on nothing else in the scene.
		Sounds();
	}

	/// <summary>A green at each target's height under its surface's name, and wide ground below.</summary>
	static void Ground(Level level)
	{
		// The mode to restore after the walk. Only career comes back as itself; any other mode is
		// restored as MODE_CHALLENGE.
		bool career = GameMode.getMode() == GameMode.MODE_CAREER;
		// Starts at the top of the float range so that the first field's heights always replace
		// it. With no fields it stays there, and the ground ends up at float.MaxValue, since
		// subtracting 1 does not change a float that large.
		float lowest = float.MaxValue;
		// Keyed by surface name: fields that share a surface give one green, placed at the target
		// of the last of them.
		Dictionary<string, Vector3> greens = new Dictionary<string, Vector3>();
		// The fields are read through the career walk, which leaves the challenge draw alone.
		GameMode.setMode(GameMode.MODE_CAREER);
		// Called before and after the walk, so the walk leaves the level's field index as reset.
		level.resetFiledIndex();
		// A null current field means no fields at all, and the loop body never runs.
		for (Field f = level.getCurrentField(); f != null; f = level.getNextField(true))
		{
			greens[f.getSurfaceName()] = f.getTargetPosition();
			// The lowest of every target and strike height. Targets at 5 and 3 with a strike at 2
			// give 2, and the ground is then placed at 1.
			lowest = System.Math.Min(lowest, System.Math.Min(f.getTargetPosition().y, f.getStrikPosition().y));
		}
		level.resetFiledIndex();
		GameMode.setMode(career ? GameMode.MODE_CAREER : GameMode.MODE_CHALLENGE);

		foreach (KeyValuePair<string, Vector3> g in greens)
		{
			GameObject green = Kit.Obj(g.Key, null);
			green.transform.position = g.Value;
			green.transform.localScale = new Vector3(GreenSize, 1, GreenSize);
			green.AddComponent<Collider>();
			// The hole is the green's first child and starts inactive.
			Kit.Obj("Hole", green).active = false;
		}
		GameObject ground = Kit.Obj("Ground", null);
		// One unit below the lowest target or strike and 10000 units each way, so shots that miss
		// every green still land on something.
		ground.transform.position = new Vector3(0, lowest - 1f, 0);
		ground.transform.localScale = new Vector3(10000, 1, 10000);
		ground.AddComponent<Collider>();
	}
}

public static partial class Scenes
{
	static UIPlaying Playing(GameObject ui, UIController uiCtrl)
	{
		GameObject go = Kit.Obj("UIPlaying", ui);
		UIPlaying p = go.AddComponent<UIPlaying>();
		// In the pause corner that TouchArea keeps out of the flick.
		p.pauseButton = Button("pauseButton", go, 0, 0, 60, 60);
		p.nextStrikeButton = Button("nextStrikeButton", go, 400, 0, 80, 60);
		// The bottom bar is three 160-pixel boxes side by side at y 740, with labels and digit
		// rows inside them.
		p.counterBackground = Hidden("counterBackground", go, 0, 740, 160, 60);
		p.scoreBackground = Hidden("scoreBackground", go, 160, 740, 160, 60);
		p.highBackground = Hidden("highBackground", go, 320, 740, 160, 60);
		p.scoreLabel = Hidden("scoreLabel", go, 170, 782, 60, 16);
		p.highLabel = Hidden("highLabel", go, 330, 782, 60, 16);
		p.wind_Mph = Hidden("wind_Mph", go, 380, 690, 100, 40);
		// Each digit row sits in its box: counter at 72, score at 232, high at 392, each 160
		// pixels right of the last.
		p.counterNumber = Number("counterNumber", go, 72, 748);
		p.scoreNumber = Number("scoreNumber", go, 232, 748);
		p.highNumber = Number("highNumber", go, 392, 748);
		p.windNumber = Number("windNumber", go, 400, 698);
		p.uiController = uiCtrl;
		return p;
	}

	static UIScore Score(GameObject ui, GameObject ball)
	{
		GameObject go = Kit.Obj("UIScore", ui);
		UIScore s = go.AddComponent<UIScore>();
		// Starts disabled, unlike UIPlaying.
		s.enabled = false;
		// Fills every public Texture field of UIScore that is still null with a texture named
		// after the field.
		NamedTextures(s);
		s.objectScoreLevel = Hidden("objectScoreLevel", go, 90, 460, 300, 80);
		s.objectBonusScore = Hidden("objectBonusScore", go, 90, 390, 300, 60);
		// Only the object is kept; Tutorial gets its NumberTexture back through GetComponent.
		s.objectScoreNum = Number("objectScoreNum", go, 232, 340).gameObject;
		s.ball = ball;
		s.timePlus = Kit.Text("timePlus", go, 240, 310);
		s.timePlus.enabled = false;
		// Each event shows the next bonus; the fifth closes the panel.
		Clip(go, "ScoreBonus", 3f, 0.5f, "onChangeBonus", 1f, "onChangeBonus", 1.5f, "onChangeBonus", 2f, "onChangeBonus", 2.5f, "onChangeBonus");
		return s;
	}

	static UIPause Pause(GameObject ui, UIController uiCtrl)
	{
		GameObject go = Kit.Obj("UIPause", ui);
		UIPause p = go.AddComponent<UIPause>();
		// The panel and its three buttons start disabled. The buttons stack 90 pixels apart, with
		// resume on top at y 480.
		p.enabled = false;
		p.background = Hidden("pauseBackground", go, 40, 200, 400, 400);
		p.resumeButton = Button("resumeButton", go, 140, 480, 200, 60);
		p.retryButton = Button("retryButton", go, 140, 390, 200, 60);
		p.exitButton = Button("exitButton", go, 140, 300, 200, 60);
		p.uiController = uiCtrl;
		return p;
	}

	/// <summary>
	/// Builds the result panel with two child sections, the progress bar and the tongji table, each
	/// holding the shared UserScore.
	/// </summary>
	static void Result(GameObject ui, UIController uiCtrl, UserScore userScore)
	{
		GameObject go = Kit.Obj("UIResult", ui);
		UIResult r = go.AddComponent<UIResult>();
		r.enabled = false;
		// Exit, retry and next sit left to right along the bottom at x 30, 180 and 330, 150 pixels
		// apart.
		r.nextButton = Button("nextButton", go, 330, 40, 120, 60);
		r.retryButton = Button("retryButton", go, 180, 40, 120, 60);
		r.exitButton = Button("exitButton", go, 30, 40, 120, 60);
		r.facebookButton = Button("facebookButton", go, 180, 120, 120, 50);
		r.scoreNum = Number("scoreNum", go, 232, 615);
		r.objectDing = Hidden("objectDing", go, 90, 690, 300, 80);
		r.objectScoreBack = Hidden("objectScoreBack", go, 90, 600, 300, 70);
		r.uiController = uiCtrl;
		r.userScore = userScore;
		r.unlockText = Kit.Text("unlockText", go, 240, 200);

		GameObject barObject = Kit.Obj("UIResult_ProcessBar", go);
		UIResult_ProcessBar bar = barObject.AddComponent<UIResult_ProcessBar>();
		// The bar uses the panel's next button rather than making its own.
		bar.nextButton = r.nextButton;
		bar.exp_label = Hidden("exp_label", barObject, 20, 250, 80, 30).guiTexture;
		bar.processBar_back = Hidden("processBar_back", barObject, 110, 250, 200, 30).guiTexture;
		// Same rectangle as processBar_back, created after it.
		bar.processBar = Hidden("processBar", barObject, 110, 250, 200, 30).guiTexture;
		bar.num_back = Hidden("num_back", barObject, 320, 250, 150, 30).guiTexture;
		// Placed between num_current at 370 and num_unlock at 440.
		bar.num_slash = Hidden("num_slash", barObject, 391, 255, 8, 20).guiTexture;
		bar.num_current = Number("num_current", barObject, 370, 255);
		bar.num_unlock = Number("num_unlock", barObject, 440, 255);
		bar.userScore = userScore;
		bar.unlockText = Kit.Text("processBarText", barObject, 240, 225);
		r.objectProcessBar = barObject;

		GameObject tongjiObject = Kit.Obj("UIResult_Tongji", go);
		UIResult_Tongji t = tongjiObject.AddComponent<UIResult_Tongji>();
		t.userScore = userScore;
		// The down strip ends at 320, where the mask starts, and the up strip starts at 560, where
		// the 240-high mask ends. Between them, three rows at y 500, 440 and 380 each hold an
		// icon, a label, a right box and a number 8 pixels above the row's base.
		t.tongji_up = Hidden("tongji_up", tongjiObject, 40, 560, 400, 20).guiTexture;
		t.tongji_down = Hidden("tongji_down", tongjiObject, 40, 300, 400, 20).guiTexture;
		t.tongji_mask_back = Hidden("tongji_mask_back", tongjiObject, 40, 320, 400, 240).guiTexture;
		t.tongji_middle_left_1 = Hidden("tongji_middle_left_1", tongjiObject, 60, 500, 40, 40).guiTexture;
		t.tongji_middle_left_1_label = Hidden("tongji_middle_left_1_label", tongjiObject, 110, 505, 160, 30).guiTexture;
		t.tongji_middle_right_1 = Hidden("tongji_middle_right_1", tongjiObject, 320, 500, 110, 40).guiTexture;
		t.tongji_middle_right_1_num = Number("tongji_middle_right_1_num", tongjiObject, 367, 508);
		t.tongji_middle_left_4 = Hidden("tongji_middle_left_4", tongjiObject, 60, 440, 40, 40).guiTexture;
		t.tongji_middle_left_4_label = Hidden("tongji_middle_left_4_label", tongjiObject, 110, 445, 160, 30).guiTexture;
		t.tongji_middle_right_4 = Hidden("tongji_middle_right_4", tongjiObject, 320, 440, 110, 40).guiTexture;
		t.tongji_middle_right_4_num = Number("tongji_middle_right_4_num", tongjiObject, 367, 448);
		t.tongji_middle_left_5 = Hidden("tongji_middle_left_5", tongjiObject, 60, 380, 40, 40).guiTexture;
		t.tongji_middle_left_5_label = Hidden("tongji_middle_left_5_label", tongjiObject, 110, 385, 160, 30).guiTexture;
		t.tongji_middle_right_5 = Hidden("tongji_middle_right_5", tongjiObject, 320, 380, 110, 40).guiTexture;
		t.tongji_middle_right_5_num = Number("tongji_middle_right_5_num", tongjiObject, 367, 388);
		r.objectTongji = tongjiObject;
	}

	/// <summary>The first-game hints; they start hidden.</summary>
	static void Tutorial(GameObject go, GolfBallControler ballCtrl, CameraController cameraCtrl, UIController uiCtrl, UIPlaying playing, UIScore score)
	{
		Initer i = go.AddComponent<Initer>();
		i.initer = i;
		i.ballCtrl = ballCtrl;
		i.cameraCtrl = cameraCtrl;
		i.uiCtrl = uiCtrl;
		i.describeText = Kit.Text("describeText", go, 240, 560).gameObject;
		GUIText continueText = Kit.Text("continueText", go, 240, 520);
		// Only the continue prompt gets its text here.
		continueText.text = "Tap to continue";
		i.continueText = continueText.gameObject;
		i.describeTextEx = Kit.Text("describeTextEx", go, 240, 480).gameObject;
		i.initFinger = Kit.Gui("initFinger", go, Kit.Tex("initFinger"), 200, 150, 80, 80);
		Kit.Anim(i.initFinger, "FirstPlayMoveCamera", 1.5f, "FirstPlayFlick", 1f);
		i.initPhone = Kit.Gui("initPhone", go, Kit.Tex("initPhone"), 190, 260, 100, 160);
		i.BT_MainMenu = Kit.Gui("BT_MainMenu", go, Kit.Tex("BT_MainMenu"), 140, 200, 200, 60);
		// All six hints start inactive as whole objects, not just as hidden pictures.
		foreach (GameObject hint in new[] { i.describeText, i.continueText, i.describeTextEx, i.initFinger, i.initPhone, i.BT_MainMenu })
		{
			hint.active = false;
		}
		// These point at the score panel's own objects, so the tutorial and UIScore refer to the
		// same pictures.
		i.BonusScore = score.objectBonusScore.guiTexture;
		i.ScoreLevel = score.objectScoreLevel.guiTexture;
		i.ScoreNum = score.objectScoreNum.GetComponent<NumberTexture>();
		i.uiScore = score;
		i.UIPlaying = playing.gameObject;
		i.BT_next = playing.nextStrikeButton.gameObject;
		i.pauseButton = playing.pauseButton;
	}

	/// <summary>Audios with a sounding object per channel and a clip per cue, named after their fields.</summary>
	static void Sounds()
	{
		GameObject go = Kit.Obj("Audios", null);
		Audios audios = go.AddComponent<Audios>();
		// GetFields lists every public field, so a new GameObject or AudioClip field on Audios is
		// built with no change here; fields of any other type are skipped.
		foreach (System.Reflection.FieldInfo f in typeof(Audios).GetFields())
		{
			if (f.FieldType == typeof(GameObject))
			{
				GameObject channel = Kit.Obj(f.Name, go);
				channel.AddComponent<AudioSource>();
				f.SetValue(audios, channel);
			}
			else if (f.FieldType == typeof(AudioClip))
			{
				// A name containing Music or Environment, matched case-sensitively, passes 30 as
				// Kit.Sound's second argument and any other name passes 1: a field named
				// backgroundMusic gets 30, one named hit gets 1.
				f.SetValue(audios, Kit.Sound(f.Name, f.Name.Contains("Music") || f.Name.Contains("Environment") ? 30f : 1f));
			}
		}
	}

	/// <summary>Each unset Texture field gets a blank texture of its name.</summary>
	static void NamedTextures(Component c)
	{
		foreach (System.Reflection.FieldInfo f in c.GetType().GetFields())
		{
			// Only fields declared exactly as Texture match; a Texture2D field, or one already
			// set, is left alone.
			if (f.FieldType == typeof(Texture) && f.GetValue(c) == null)
			{
				f.SetValue(c, Kit.Tex(f.Name));
			}
		}
	}

	/// <summary>
	/// Makes a picture whose texture shares its object's name and hides the picture; the object
	/// itself stays active.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent, float x, float y, float width, float height)
	{
		GameObject go = Kit.Gui(name, parent, Kit.Tex(name), x, y, width, height);
		go.guiTexture.enabled = false;
		return go;
	}

	/// <summary>A hidden button, its textures named after it.</summary>
	static MyButton Button(string name, GameObject parent, float x, float y, float width, float height)
	{
		MyButton b = Hidden(name, parent, x, y, width, height).AddComponent<MyButton>();
		// The object keeps the plain-named texture, and the two states add suffixes: pauseButton
		// gets pauseButton_normal and pauseButton_pressed.
		b.normalTexture = Kit.Tex(name + "_normal");
		b.activatedTexture = Kit.Tex(name + "_pressed");
		// Beyond the hidden picture, the button component itself is disabled too.
		b.offset = -4;
		b.enabled = false;
		return b;
	}

	/// <summary>Digits 16 x 24 pixels, centred on x.</summary>
	static NumberTexture Number(string name, GameObject parent, float x, float y)
	{
		NumberTexture n = Kit.Obj(name, parent).AddComponent<NumberTexture>();
		n.numberTextures = Kit.Digits();
		// Each digit box is 16 by 24 at x, y, with 2 between digits and no scaling.
		n.pixelInset = new Rect(x, y, 16, 24);
		n.space = 2;
		n.globalScale = new Vector2(1, 1);
		return n;
	}

	/// <summary>The default clip of a new Animation, with events given as time and function name.</summary>
	static void Clip(GameObject go, string name, float seconds, params object[] timesAndFunctions)
	{
		AnimationClip clip = new AnimationClip { name = name, length = seconds };
		// Arguments alternate a time and a function name. Each time must be a float: an int such
		// as 1 is boxed as int, and the (float) unbox throws InvalidCastException. An odd count
		// throws IndexOutOfRangeException on the missing last name.
		for (int i = 0; i < timesAndFunctions.Length; i += 2)
		{
			clip.AddEvent(new AnimationEvent { time = (float)timesAndFunctions[i], functionName = (string)timesAndFunctions[i + 1] });
		}
		Animation a = go.AddComponent<Animation>();
		a.AddClip(clip, name);
		// Also made the default clip, so a plain Play starts it.
		a.clip = clip;
	}
}
