using UnityEngine;

/// <summary>
/// What the scene builders make objects from: blank textures, clips and sounds named after the
/// fields they fill, and objects placed on the 480 x 800 screen.
/// </summary>
public static class Kit
{
	public static Texture Tex(string name)
	{
		return new Texture { name = name };
	}

	/// <summary>13 blank textures for NumberTexture: digits, comma, slash, plus.</summary>
	public static Texture[] Digits()
	{
		string[] names = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "comma", "slash", "plus" };
		Texture[] t = new Texture[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			t[i] = Tex("digit_" + names[i]);
		}
		return t;
	}

	public static AudioClip Sound(string name, float seconds)
	{
		return new AudioClip { name = name, length = seconds };
	}

	public static GameObject Obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>A picture filling the pixel rect (x, y from the bottom-left corner).</summary>
	public static GameObject Gui(string name, GameObject parent, Texture texture, float x, float y, float width, float height)
	{
		GameObject go = Obj(name, parent);
		GUITexture t = go.AddComponent<GUITexture>();
		t.texture = texture;
		t.pixelInset = new Rect(x, y, width, height);
		return go;
	}

	/// <summary>A text at the pixel point.</summary>
	public static GUIText Text(string name, GameObject parent, float x, float y)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = new Vector3(x / Screen.width, y / Screen.height, 0);
		return go.AddComponent<GUIText>();
	}

	public static AudioSource Audio(GameObject go, AudioClip clip)
	{
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = clip;
		return a;
	}

	/// <summary>Named clips of the given lengths; the first is the default clip.</summary>
	public static Animation Anim(GameObject go, params object[] namesAndSeconds)
	{
		Animation a = go.AddComponent<Animation>();
		for (int i = 0; i < namesAndSeconds.Length; i += 2)
		{
			AnimationClip c = new AnimationClip { name = (string)namesAndSeconds[i], length = (float)namesAndSeconds[i + 1] };
			a.AddClip(c, c.name);
			if (a.clip == null)
			{
				a.clip = c;
			}
		}
		return a;
	}
}
