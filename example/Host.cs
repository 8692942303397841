/*
 * Turns text commands into engine input and steps the game in fixed 1/30 s frames. Start registers
 * the scenes, logs each level load and starts PlayerLoop at a level. Run then parses one line per
 * call. Every action writes PlayerLoop's static input fields (touches, backKey, acceleration) and
 * advances one or more frames through Frame, which does nothing once quit is set. Screen reads the
 * live objects back to list what is shown and heard.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's player: registers the scenes, runs 30 frames a second of game time and turns the
/// commands into touches, the Back key, tilt and app suspend. Screen pixels, origin bottom-left.
/// </summary>
public class Host
{
	/// <summary>
	/// Every Frame call advances this much game time, so waiting 1 s runs 30 frames.
	/// </summary>
	public const float FrameTime = 1f / 30f;
	/// <summary>
	/// The drag length when the command gives none; Drag rounds it to 6 frame steps.
	/// </summary>
	public const float DragSeconds = 0.2f;

	public bool Quit { get { return PlayerLoop.quit; } }

	public void Start()
	{
		Start(GameLevel.GAME_LEVEL_START);
	}

	public void Start(int level)
	{
		Scenes.Register();
		PlayerLoop.onLevelLoaded = (index, name) => Console.WriteLine("scene " + index + ": " + name);
		PlayerLoop.Start(level);
	}

	/// <summary>One command; an unknown one throws FormatException.</summary>
	public void Run(string line)
	{
		// Anything after # is ignored, so a blank or comment-only line does nothing.
		int hash = line.IndexOf('#');
		string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
		{
			return;
		}
		// Keys on the name plus the word count, so "tap 10 20" becomes tap/3. A wrong count falls
		// to default and throws FormatException, as does a non-number through F.
		switch (w[0] + "/" + w.Length)
		{
		case "tap/3": Tap(F(w[1]), F(w[2])); break;
		case "drag/5": Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4]), DragSeconds); break;
		case "drag/6": Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4]), F(w[5])); break;
		case "wait/2": Wait(F(w[1])); break;
		case "key/2":
			if (w[1] != "back") throw new FormatException();
			KeyBack();
			break;
		case "tilt/4": Tilt(F(w[1]), F(w[2]), F(w[3])); break;
		case "suspend/1": Suspend(true); break;
		case "resume/1": Suspend(false); break;
		case "screen/1": Console.Write(Screen()); break;
		case "quit/1": PlayerLoop.quit = true; break;
		default: throw new FormatException();
		}
	}

	/// <summary>
	/// Invariant culture, so 1.5 parses the same under every locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	void Frame(params Touch[] touches)
	{
		if (Quit)
		{
			return;
		}
		PlayerLoop.touches = touches;
		PlayerLoop.Frame(FrameTime);
		// Touches last one frame only; the next frame sees none unless it is given some.
		PlayerLoop.touches = new Touch[0];
		// Printed on the frame that set quit; later calls return at the first check.
		if (Quit)
		{
			Console.WriteLine("application quit");
		}
	}

	static Touch T(TouchPhase phase, float x, float y, float dx, float dy)
	{
		return new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), deltaTime = FrameTime };
	}

	public void Tap(float x, float y)
	{
		// Three frames: down, up, then an empty one.
		Frame(T(TouchPhase.Began, x, y, 0, 0));
		Frame(T(TouchPhase.Ended, x, y, 0, 0));
		Frame();
	}

	/// <summary>Down at the first point, moved each frame, lifted at the second.</summary>
	public void Drag(float x1, float y1, float x2, float y2, float seconds)
	{
		// 0.2 s gives 6 steps: Began at the start, Moved at 1/6 to 5/6 of the way, Ended at the
		// end point, then an empty frame. 0 s still gives 1 step: down, then up, with no Moved.
		int steps = Math.Max(1, (int)Math.Round(seconds / FrameTime));
		float dx = (x2 - x1) / steps, dy = (y2 - y1) / steps;
		Frame(T(TouchPhase.Began, x1, y1, 0, 0));
		for (int i = 1; i < steps; i++)
		{
			Frame(T(TouchPhase.Moved, x1 + dx * i, y1 + dy * i, dx, dy));
		}
		Frame(T(TouchPhase.Ended, x2, y2, dx, dy));
		Frame();
	}

	public void Wait(float seconds)
	{
		// Rounded to whole frames: 1 s runs 30 frames, 0.01 s runs none.
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
		{
			Frame();
		}
	}

	public void KeyBack()
	{
		PlayerLoop.backKey = true;
		Frame();
	}

	public void Tilt(float x, float y, float z)
	{
		// Stays set after this frame, since nothing here resets it.
		PlayerLoop.acceleration = new Vector3(x, y, z);
		Frame();
	}

	/// <summary>The app goes to the background, or comes back.</summary>
	public void Suspend(bool paused)
	{
		PlayerLoop.Broadcast("OnApplicationPause", paused);
		Frame();
	}

	/// <summary>What the screen shows and what plays.</summary>
	public string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene " + Application.loadedLevel + ": " + Application.loadedLevelName
			+ (Application.loadedLevel >= GameLevel.PLAY_SCENE_NUMBER ? ", play state " + PlayState.getState() : ""));
		foreach (GameObject go in PlayerLoop.Objects())
		{
			if (!go.active)
			{
				continue;
			}
			if (go.GetComponent<NumberTexture>() != null && go.transform.GetChildCount() > 0)
			{
				// The digits are drawn as children named "num" and their character.
				s.Append("  number " + go.name + " ");
				foreach (Transform child in go.transform)
				{
					// Drops the num prefix, so children num1 and num2 print 12.
					s.Append(child.name.Substring(3));
				}
				s.AppendLine();
			}
			GUITexture t = go.guiTexture;
			// Digit pictures are skipped, since the number line above already shows them.
			bool digit = go.transform.parent != null && go.transform.parent.GetComponent<NumberTexture>() != null;
			if (t != null && t.enabled && !digit)
			{
				s.AppendLine("  texture " + go.name + " [" + (t.texture != null ? t.texture.name : "none") + "] " + t.GetScreenRect());
			}
			GUIText g = go.guiText;
			if (g != null && g.enabled && g.text.Length > 0)
			{
				Vector3 p = go.transform.position;
				// The position is a screen fraction: x 0.5 on a 480-pixel-wide screen prints 240.
				s.AppendLine(string.Format(CultureInfo.InvariantCulture, "  text {0} \"{1}\" at x {2:F0} y {3:F0}", go.name, g.text, p.x * UnityEngine.Screen.width, p.y * UnityEngine.Screen.height));
			}
			Renderer r = go.renderer;
			if (r != null && r.isVisible && r.material.mainTexture != null)
			{
				s.AppendLine("  model " + go.name + " [" + r.material.mainTexture.name + "]");
			}
			AudioSource a = go.audio;
			if (a != null && a.isPlaying)
			{
				s.AppendLine("  sound " + go.name + " [" + a.clip.name + "]");
			}
		}
		return s.ToString();
	}
}
