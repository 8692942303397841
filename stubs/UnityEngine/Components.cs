// Plain stand-in for the Unity engine (not Unity's code): the components the game's scripts use.
// Nothing is drawn or heard: a host reads their state to tell what the screen shows and plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Shader : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Shader shader = new Shader();

		public Material() { }
		public Material(string contents) { }
		public bool SetPass(int pass) { return true; }
	}

	/// <summary>A flat picture placed by its transform's position as a fraction of the screen.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>In screen pixels, y up: the position as a screen fraction, moved by the inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public Font font;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		/// <summary>
		/// Unity reports true only while some camera actually renders the object; here it is just
		/// enabled and active, so objects off screen still count.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.active; } }
	}

	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		List<Vector3> points = new List<Vector3>();

		public void SetVertexCount(int count)
		{
			while (points.Count < count) points.Add(Vector3.zero);
			if (points.Count > count) points.RemoveRange(count, points.Count - count);
		}

		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}

	/// <summary>A simple perspective camera looking along its forward axis.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public Color backgroundColor;

		/// <summary>The scene's first active camera.</summary>
		public static Camera main
		{
			get
			{
				// Unity returns the first enabled camera tagged MainCamera; this stub ignores tags
				// and takes the first active, enabled camera in object order.
				foreach (GameObject go in PlayerLoop.objects)
				{
					Camera c = go.active ? go.GetComponent<Camera>() : null;
					if (c != null && c.enabled)
					{
						return c;
					}
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float HalfHeight(float depth) { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth; }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// The rect field is ignored and the whole screen is the view, whereas Unity maps
			// through the camera's pixel rect.
			float h = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * h * Aspect, (position.y / Screen.height * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(Mathf.Abs(local.z) < 1e-4f ? 1e-4f : local.z);
			return new Vector3((local.x / (h * Aspect) + 1) * 0.5f * Screen.width, (local.y / h + 1) * 0.5f * Screen.height, local.z);
		}
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		public float length = 1f;
	}

	/// <summary>Plays in real time, whatever the time scale.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float time;
		bool playing;
		bool paused;

		public bool isPlaying { get { return playing && !paused; } }

		/// <summary>Resumes a paused sound, else starts the clip from its beginning.</summary>
		public void Play()
		{
			if (!(paused && playing))
			{
				time = 0;
			}
			playing = clip != null;
			paused = false;
		}

		public void Pause() { paused = true; }

		public void Stop()
		{
			playing = false;
			paused = false;
			time = 0;
		}

		internal void Advance(float seconds)
		{
			if (!isPlaying)
			{
				return;
			}
			time += seconds;
			if (time >= clip.length)
			{
				if (loop)
				{
					time -= clip.length;
				}
				else
				{
					Stop();
				}
			}
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	/// <summary>Curves only give the clip its length; events call their function by name.</summary>
	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			foreach (Keyframe k in curve.keys)
			{
				length = Math.Max(length, k.time);
			}
		}

		public void ClearCurves() { length = 0; }
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip current;
		float clipTime;

		/// <summary>Adds a copy of the clip under that name.</summary>
		public void AddClip(AnimationClip source, string newName)
		{
			AnimationClip c = new AnimationClip { name = newName, length = source.length, wrapMode = source.wrapMode };
			c.events.AddRange(source.events);
			clips[newName] = c;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		/// <summary>Stops what played before; an unknown clip plays nothing.</summary>
		public bool Play(string animation)
		{
			AnimationClip c;
			if (!clips.TryGetValue(animation, out c) && (clip == null || clip.name != animation))
			{
				return false;
			}
			current = c ?? clip;
			clipTime = 0;
			FireEvents(-1, 0);
			return true;
		}

		public void Stop() { current = null; }

		public bool IsPlaying(string name) { return current != null && current.name == name; }
		public bool isPlaying { get { return current != null; } }

		void FireEvents(float from, float to)
		{
			AnimationClip playing = current;
			foreach (AnimationEvent e in playing.events.ToArray())
			{
				if (e.time > from && e.time <= to && current == playing)
				{
					PlayerLoop.Send(gameObject, e.functionName, null);
				}
			}
		}

		internal void Advance(float seconds)
		{
			if (current == null || !enabled || seconds <= 0)
			{
				return;
			}
			float from = clipTime;
			clipTime += seconds;
			FireEvents(from, Math.Min(clipTime, current.length));
			if (current != null && clipTime >= current.length)
			{
				WrapMode mode = current.wrapMode != WrapMode.Default ? current.wrapMode : wrapMode;
				if (mode == WrapMode.Loop && current.length > 0)
				{
					clipTime -= current.length;
					FireEvents(-1, clipTime);
				}
				else
				{
					current = null;
				}
			}
		}

		internal override Component Clone()
		{
			Animation a = (Animation)base.Clone();
			a.clips = new Dictionary<string, AnimationClip>(clips);
			return a;
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>A point body moved in fixed steps; it meets the scene's Colliders from above.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;
		internal bool sleeping;
		internal Vector3 acceleration;
		internal Collider contact;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			sleeping = false;
			switch (mode)
			{
			case ForceMode.Force: acceleration += force / mass; break;
			case ForceMode.Acceleration: acceleration += force; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			case ForceMode.VelocityChange: velocity += force; break;
			}
		}

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }

		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			sleeping = false;
			Vector3 t = new Vector3(x, y, z);
			// Force and Impulse divide by mass here; Unity divides torque by the body's inertia
			// tensor instead.
			angularVelocity += mode == ForceMode.Force || mode == ForceMode.Impulse ? t / mass : t;
		}

		/// <summary>Still until a force comes.</summary>
		public void Sleep()
		{
			sleeping = true;
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
			acceleration = Vector3.zero;
			contact = null;
		}
	}

	/// <summary>A level ground patch: the transform's position is its top, its x and z scale its size.</summary>
	public class Collider : Component
	{
		internal bool Covers(Vector3 p)
		{
			Vector3 c = transform.position, s = transform.localScale;
			return Math.Abs(p.x - c.x) <= s.x * 0.5f && Math.Abs(p.z - c.z) <= s.z * 0.5f;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		const float Bounce = 0.35f;
		const float MinBounceSpeed = 0.8f;
		const float RollingFriction = 2.5f;

		internal static void Step(float dt)
		{
			List<Collider> ground = new List<Collider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject go in PlayerLoop.objects.ToArray())
			{
				if (go.active && !go.destroyed)
				{
					foreach (Component c in go.components)
					{
						if (c is Collider) ground.Add((Collider)c);
						if (c is Rigidbody) bodies.Add((Rigidbody)c);
					}
				}
			}
			foreach (Rigidbody body in bodies)
			{
				if (!body.sleeping)
				{
					Move(body, ground, dt);
				}
			}
		}

		static void Move(Rigidbody body, List<Collider> ground, float dt)
		{
			Vector3 p = body.transform.position;
			float previousY = p.y;
			if (body.useGravity)
			{
				body.velocity += gravity * dt;
			}
			body.velocity += body.acceleration * dt;
			body.acceleration = Vector3.zero;
			p += body.velocity * dt;

			// The highest patch whose top the body crossed, or rests on, this step.
			Collider hit = null;
			float top = float.MinValue;
			foreach (Collider c in ground)
			{
				float y = c.transform.position.y;
				if (c.gameObject != body.gameObject && c.Covers(p) && p.y <= y && previousY >= y - 0.01f && y > top)
				{
					hit = c;
					top = y;
				}
			}
			if (hit != null)
			{
				p.y = top;
				Vector3 v = body.velocity;
				if (v.y < 0)
				{
					v.y = -v.y * Bounce;
					if (v.y < MinBounceSpeed)
					{
						v.y = 0;
					}
				}
				if (v.y == 0)
				{
					// Rolling: the ground slows the body to rest.
					Vector3 h = new Vector3(v.x, 0, v.z);
					float speed = Math.Max(0, h.magnitude - RollingFriction * dt);
					h = h.normalized * speed;
					v.x = h.x;
					v.z = h.z;
					body.angularVelocity = body.angularVelocity * Math.Max(0, 1 - RollingFriction * dt);
				}
				body.velocity = v;
			}
			body.transform.position = p;

			Collider last = body.contact;
			body.contact = hit;
			if (last != null && last != hit)
			{
				PlayerLoop.Send(body.gameObject, "OnCollisionExit", new Collision { collider = last });
			}
			if (hit != null)
			{
				PlayerLoop.Send(body.gameObject, hit == last ? "OnCollisionStay" : "OnCollisionEnter", new Collision { collider = hit });
			}
		}
	}
}
