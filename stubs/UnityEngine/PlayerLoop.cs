// Plain stand-in for the Unity engine (not Unity's code): the player loop that a host calls once a
// frame, scenes, time, input, the screen and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The engine's part: the host registers a builder per scene, starts one and calls Frame.
	/// </summary>
	public static class PlayerLoop
	{
		public const float FixedStep = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		internal static bool makingPrefab;
		internal static int frameCount;
		static float fixedTime;
		static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static int pendingLevel = -1;

		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;
		/// <summary>The input of the coming frame, set by the host.</summary>
		public static Touch[] touches = new Touch[0];
		public static bool backKey;
		/// <summary>In g; the device starts lying flat, face up, the pose the game steers from.</summary>
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		/// <summary>Told of each scene load, with its index and name.</summary>
		public static Action<int, string> onLevelLoaded;

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		/// <summary>Forgets all objects, time and input, then loads the scene.</summary>
		public static void Start(int level)
		{
			objects.Clear();
			destroyQueue.Clear();
			frameCount = 0;
			fixedTime = 0;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			touches = new Touch[0];
			backKey = false;
			LoadNow(level);
		}

		/// <summary>Builds objects that are kept out of the scene until Object.Instantiate copies them.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			makingPrefab = true;
			try
			{
				return build();
			}
			finally
			{
				makingPrefab = false;
			}
		}

		internal static int IndexOf(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> s in scenes)
			{
				if (s.Value.Key == name)
				{
					return s.Key;
				}
			}
			return -1;
		}

		internal static void RequestLoad(int level)
		{
			if (scenes.ContainsKey(level))
			{
				pendingLevel = level;
			}
			else
			{
				Debug.LogError("level " + level + " is not in the build");
			}
		}

		static void LoadNow(int level)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.transform.root.gameObject.keepOnLoad)
				{
					go.DestroyNow();
				}
			}
			KeyValuePair<string, Action> scene = scenes[level];
			Application.loadedLevel = level;
			Application.loadedLevelName = scene.Key;
			if (onLevelLoaded != null)
			{
				onLevelLoaded(level, scene.Key);
			}
			building = true;
			try
			{
				scene.Value();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				Wake(go);
			}
		}

		/// <summary>Awake, once, for the scripts of an active object.</summary>
		internal static void Wake(GameObject go)
		{
			// A scene being built is woken whole once it stands.
			if (!go.active || go.isPrefab || go.destroyed || building)
			{
				return;
			}
			foreach (MonoBehaviour mb in go.Behaviours())
			{
				if (!mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake", null);
				}
			}
		}

		internal static void WakeTree(GameObject go)
		{
			Wake(go);
			foreach (Transform child in go.transform)
			{
				WakeTree(child.gameObject);
			}
		}

		static void Call(MonoBehaviour mb, string method, object value)
		{
			try
			{
				mb.Invoke(method, value);
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + " in " + mb.GetType().Name + "." + method + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		/// <summary>Sends the message to every script of every active object.</summary>
		public static void Broadcast(string method, object value)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.active && !go.destroyed)
				{
					foreach (MonoBehaviour mb in go.Behaviours())
					{
						Call(mb, method, value);
					}
				}
			}
		}

		internal static void Send(GameObject go, string method, object value)
		{
			foreach (MonoBehaviour mb in go.Behaviours())
			{
				Call(mb, method, value);
			}
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.active && !go.destroyed)
				{
					foreach (MonoBehaviour mb in go.Behaviours())
					{
						list.Add(mb);
					}
				}
			}
			return list;
		}

		static bool Runs(MonoBehaviour mb) { return mb.enabled && !mb.destroyed && mb.gameObject.active; }

		/// <summary>One frame of seconds of real time, with the input set before it.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			StartNew();
			float frameDelta = Time.deltaTime;
			while (fixedTime + FixedStep <= Time.time + 1e-5f)
			{
				fixedTime += FixedStep;
				Time.deltaTime = FixedStep;
				foreach (MonoBehaviour mb in Running())
				{
					if (Runs(mb) && mb.started)
					{
						Call(mb, "FixedUpdate", null);
					}
				}
				Physics.Step(FixedStep);
			}
			Time.deltaTime = frameDelta;

			StartNew();
			foreach (MonoBehaviour mb in Running())
			{
				if (Runs(mb) && mb.started)
				{
					Call(mb, "Update", null);
				}
			}
			foreach (MonoBehaviour mb in Running())
			{
				foreach (MonoBehaviour.Routine r in mb.coroutines.ToArray())
				{
					if (mb.coroutines.Contains(r) && frameCount >= r.resumeFrame && Time.time >= r.resumeTime - 1e-5f)
					{
						try
						{
							mb.Step(r);
						}
						catch (Exception e)
						{
							mb.coroutines.Remove(r);
							Debug.LogError(e.GetType().Name + " in a coroutine of " + mb.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
						}
					}
				}
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (go.active && !go.destroyed)
				{
					foreach (Component c in go.components.ToArray())
					{
						if (c is Animation)
						{
							((Animation)c).Advance(Time.deltaTime);
						}
						else if (c is AudioSource)
						{
							((AudioSource)c).Advance(seconds);
						}
					}
				}
			}

			foreach (Object o in destroyQueue.ToArray())
			{
				Object.DestroyImmediate(o);
			}
			destroyQueue.Clear();
			backKey = false;
			if (pendingLevel >= 0)
			{
				LoadNow(pendingLevel);
			}
		}

		static void StartNew()
		{
			foreach (MonoBehaviour mb in Running())
			{
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
		}

		/// <summary>The scene's objects, for a host that shows them.</summary>
		public static GameObject[] Objects() { return objects.ToArray(); }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
		internal static float unscaledDeltaTime;
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel;
		public static string loadedLevelName;

		/// <summary>The new scene replaces the old at the end of the frame.</summary>
		public static void LoadLevel(int index) { PlayerLoop.RequestLoad(index); }
		public static void LoadLevel(string name) { PlayerLoop.RequestLoad(PlayerLoop.IndexOf(name)); }
		public static void Quit() { PlayerLoop.quit = true; }
	}

	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Touch[] touches { get { return PlayerLoop.touches; } }
		public static int touchCount { get { return PlayerLoop.touches.Length; } }
		public static Touch GetTouch(int index) { return PlayerLoop.touches[index]; }
		public static Vector3 acceleration { get { return PlayerLoop.acceleration; } }
		public static bool multiTouchEnabled;

		/// <summary>The device's Back key arrives as Escape.</summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && PlayerLoop.backKey; }

		// A phone has no mouse.
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static float GetAxis(string axisName) { return 0; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}
}
