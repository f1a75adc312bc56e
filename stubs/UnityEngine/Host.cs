// Stand-in for the Unity engine (UnityEngine): the part of the host program that loads a scene,
// runs the frame loop and passes input on. The example (and the tests) drive it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public static float frameTime = 0.02f;
		public static int requestedLevel = -1;
		public static bool quitRequested;

		internal static bool loading;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Object> destroyQueue = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		// Unloads the scene there was; until EndLoad, added components wait for their Awake,
		// so that the scene can fill their fields first, as a scene file would.
		public static void BeginLoad()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			objects.Clear();
			components.Clear();
			destroyQueue.Clear();
			routines.Clear();
			touching.Clear();
			requestedLevel = -1;
			loading = true;
		}

		public static void EndLoad()
		{
			loading = false;
			foreach (GameObject o in objects.ToArray()) Awaken(o);
		}

		// The object becomes an asset: it gets no calls, and Instantiate copies it into the scene.
		public static void MakePrefab(GameObject prefab)
		{
			prefab.isAsset = true;
			objects.Remove(prefab);
			foreach (Component c in prefab.components) components.Remove(c);
			foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
		}

		internal static void Awaken(GameObject o)
		{
			if (loading || o.isAsset || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToArray()) Awake(c);
			foreach (Transform child in o.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Send(c, "Awake");
		}

		static bool Live(Component c)
		{
			Behaviour b = c as Behaviour;
			return !c.destroyed && c.gameObject.activeInHierarchy && (b == null || b.enabled);
		}

		// Calls the script's method of that name, if it has one.
		public static void Send(Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m;
			var key = (c.GetType(), message);
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		// Sends the message to every live script of the scene (OnApplicationPause, OnApplicationQuit).
		public static void SendToAll(string message, params object[] args)
		{
			foreach (Component c in components.ToArray()) if (Live(c)) Send(c, message, args);
		}

		static void SendToObject(GameObject o, string message, object arg)
		{
			foreach (Component c in o.components.ToArray()) if (Live(c)) Send(c, message, arg);
		}

		// One frame, in Unity's order: Starts, FixedUpdate with a physics step, Update, coroutines,
		// animations, LateUpdate, then the destroys. Time.timeScale 0 stops game time and physics.
		public static void Step()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Component[] frame = components.ToArray();
			foreach (Component c in frame)
				if (!c.started && c is MonoBehaviour && Live(c)) { c.started = true; Send(c, "Start"); }
			if (Time.timeScale > 0)
			{
				foreach (Component c in frame) if (c.started && Live(c)) Send(c, "FixedUpdate");
				StepPhysics(Time.deltaTime);
			}
			foreach (Component c in frame) if (c.started && Live(c)) Send(c, "Update");
			foreach (Routine r in routines.ToArray())
				if (r.resumeAt <= Time.time) { routines.Remove(r); Resume(r); }
			foreach (Component c in frame)
				if (c is Animation && Live(c)) ((Animation)c).Advance(Time.deltaTime);
			foreach (Component c in frame) if (c.started && Live(c)) Send(c, "LateUpdate");
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				Remove(o);
			}
			Input.buttonDown = Input.buttonUp = false;
			Input.keysUp.Clear();
		}

		internal static void Resume(Routine r)
		{
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
			routines.Add(r);
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				components.Remove(c);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			g.transform.SetParentLocal(null);
			objects.Remove(g);
			foreach (Component c in g.components) { c.destroyed = true; components.Remove(c); }
		}

		// Rigidbodies move by their velocity under gravity and the forces added; a collider that comes
		// to overlap another (boxes from position and scale, swept over the step) sends OnCollisionEnter,
		// or OnTriggerEnter where one is a trigger, to the scripts of both objects.
		static void StepPhysics(float dt)
		{
			var colliders = new List<Collider>();
			foreach (Component c in components)
			{
				if (!Live(c)) continue;
				Rigidbody body = c as Rigidbody;
				if (body != null)
				{
					if (body.useGravity) body.velocity += Physics.gravity * dt;
					body.velocity += body.force * dt;
					body.force = Vector3.zero;
					body.lastPosition = body.transform.position;
					body.transform.position = body.lastPosition + body.velocity * dt;
				}
				Collider col = c as Collider;
				if (col != null && col.enabled) colliders.Add(col);
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders)
			{
				Rigidbody body = a.rigidbody;
				if (body == null) continue;
				foreach (Collider b in colliders)
				{
					if (b.gameObject == a.gameObject || (b.rigidbody != null && now.Contains((b, a))) || !Overlap(a, body, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						SendToObject(a.gameObject, "OnTriggerEnter", b);
						SendToObject(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						SendToObject(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						SendToObject(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}

		static bool Overlap(Collider a, Rigidbody body, Collider b)
		{
			Vector3 ha = Half(a), hb = Half(b), pb = b.transform.position;
			Vector3 from = body.lastPosition, to = a.transform.position;
			return Math.Min(from.x, to.x) - ha.x <= pb.x + hb.x && Math.Max(from.x, to.x) + ha.x >= pb.x - hb.x
				&& Math.Min(from.y, to.y) - ha.y <= pb.y + hb.y && Math.Max(from.y, to.y) + ha.y >= pb.y - hb.y
				&& Math.Min(from.z, to.z) - ha.z <= pb.z + hb.z && Math.Max(from.z, to.z) + ha.z >= pb.z - hb.z;
		}

		static Vector3 Half(Collider c)
		{
			Vector3 s = c.transform.lossyScale;
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
		}

		// Input as the host passes it on, for the frames that follow.
		public static void MouseDown(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.buttonDown = Input.buttonHeld = true;
		}

		public static void MouseMove(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		public static void MouseUp(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.buttonUp = true;
			Input.buttonHeld = false;
		}

		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }
	}
}
