// Stand-in for the Unity engine (UnityEngine), which hosts these scripts and can't run here:
// the engine's components and services, with only the members the scripts call. Art and sound
// are blank placeholders; renderers, cameras and audio sources keep what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		/// <summary>
		/// The size is ignored and no pixels are kept in this stub, whereas Unity's constructor
		/// makes a texture of that width and height.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Mesh : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture2D mainTexture;

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }

		internal Material Copy()
		{
			Material m = (Material)MemberwiseClone();
			m.colors = new Dictionary<string, Color>(colors);
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_material;

		// Each renderer has its own material, as Unity's renderer.material gives.
		public Material material
		{
			get { return m_material ?? (m_material = new Material()); }
			set { m_material = value; }
		}

		internal override Component CloneFor(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneFor(owner);
			if (m_material != null) r.m_material = m_material.Copy();
			return r;
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class GUIText : Behaviour { }

	public class Camera : Behaviour
	{
		public int cullingMask = -1;

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled && c.tag == "MainCamera") return c;
				}
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public float pitch = 1;

		/// <summary>
		/// Play, Stop and PlayOneShot do nothing in this stub, whereas Unity's AudioSource starts,
		/// stops or layers the clip's sound.
		/// </summary>
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationState
	{
		public int layer;
		public float weight = 1;
		public float speed = 1;
		// The clip's length in seconds: the scene gives it; a clip it did not give lasts 1 s.
		public float length = 1;
		public float time;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name makes a new state here, whereas Unity's indexer gives null for a
				// clip it does not have.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values) if (s.playing) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s;
			return states.TryGetValue(name, out s) && s.playing;
		}

		public bool Play(string name)
		{
			Stop();
			Begin(this[name]);
			// This is always true here, whereas Unity's Play returns false when no clip of that
			// name exists.
			return true;
		}

		/// <summary>
		/// Both overloads switch at once and drop the fade length, whereas Unity fades the named
		/// clip in and the others out over that time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }

		// Plays the clip beside the others, at that weight.
		public void Blend(string name, float targetWeight, float fadeLength)
		{
			AnimationState s = this[name];
			s.weight = targetWeight;
			if (!s.playing) Begin(s);
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.playing = false;
		}

		static void Begin(AnimationState s)
		{
			s.playing = true;
			s.time = s.speed < 0 ? s.length : 0;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += deltaTime * s.speed;
				if (s.speed >= 0 ? s.time >= s.length : s.time <= 0) s.playing = false;
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			Animation a = (Animation)base.CloneFor(owner);
			a.states = new Dictionary<string, AnimationState>();
			foreach (var pair in states)
				a.states[pair.Key] = new AnimationState { layer = pair.Value.layer, weight = pair.Value.weight, speed = pair.Value.speed, length = pair.Value.length };
			return a;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		internal Vector3 force;
		internal Vector3 lastPosition;

		public void AddForce(Vector3 force) { this.force += force; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	// A box: the transform's position and scale.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, Mouse0 }

	// What the host sets each frame: the mouse (or finger) and the keys let go.
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool buttonHeld, buttonDown, buttonUp;
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 && buttonHeld; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 960 by 640 in this stub, whereas Unity reports the real screen or
		/// window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public class AsyncOperation { }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

		// Recorded for the host to load at the end of the frame.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Host.requestedLevel = index;
			return new AsyncOperation();
		}

		public static void Quit() { Host.quitRequested = true; }
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
