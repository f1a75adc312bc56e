// Stand-in for the Unity engine (UnityEngine), which hosts these scripts and can't run here:
// objects, components and the transform hierarchy, with only the members the scripts call.
// Nothing is drawn and no sound is made: components keep the state the scripts set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum Space { World, Self }

	/// <summary>
	/// Unlike Unity's Object, this class does not overload == or the conversion to bool, so a
	/// destroyed object still compares unequal to null. Code here tests the destroyed flag instead.
	/// </summary>
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		// Copies a GameObject with its children and components; the copy's references to the
		// original's own parts point into the copy. The copy is named "Name(Clone)".
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and any other Object throws an
			// InvalidCastException at this cast, whereas Unity's Instantiate also copies a lone
			// component together with its object.
			GameObject source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				Component c = o as Component;
				if (c != null) c.RemapReferences(map);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awaken(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.CopyLocal(source.transform);
			foreach (Component c in source.components)
			{
				Component part = c is Transform ? null : c.CloneFor(copy);
				if (part != null) map[c] = copy.Attach(part);
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParentLocal(copy.transform);
				childCopy.transform.CopyLocal(child);
			}
			return copy;
		}

		// Takes the object away at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null && !obj.destroyed) Host.destroyQueue.Add(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			// Only components are searched, so asking for typeof(GameObject) gives an empty array
			// here, whereas Unity also finds game objects.
			foreach (Component c in Host.components)
				if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) found.Add(c);
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isAsset;
		readonly Transform m_transform;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			m_transform = (Transform)Attach(new Transform());
		}

		public Transform transform { get { return m_transform; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Attach(new T());
			if (!Host.loading && !isAsset && activeInHierarchy) Host.Awake(c);
			return c;
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (!isAsset) Host.components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
			if (state && !isAsset) Host.Awaken(this);
		}

		// The active object of that name, or at that path ("a/b").
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject o in Host.objects)
			{
				if (o.name != path[0] || !o.activeInHierarchy) continue;
				Transform t = path.Length == 1 ? o.transform : o.transform.Find(name.Substring(path[0].Length + 1));
				if (t != null) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		// The copy of this component for a copied object; null where the copy goes without it.
		internal virtual Component CloneFor(GameObject owner)
		{
			// MemberwiseClone copies references, so lists and arrays whose elements are not
			// Objects stay shared between the original and the copy. Arrays of Objects get their
			// own array in RemapReferences. Unity's Instantiate gives the copy its own serialized
			// arrays and lists.
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = c.destroyed = false;
			return c;
		}

		// Points the copy's fields (and arrays) that name a part of the original at the copied part.
		internal void RemapReferences(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(this);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
						f.SetValue(this, mapped);
					else if (value is Object[])
					{
						var array = (Object[])((Object[])value).Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] != null && map.TryGetValue(array[i], out mapped)) array[i] = mapped;
						f.SetValue(this, array);
					}
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs the routine to its first yield at once; the frame loop resumes it later.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.Resume(new Host.Routine { owner = this, body = routine });
			return new Coroutine();
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Transform : Component
	{
		Vector3 m_localPosition;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;
		Transform m_parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		// Parenting keeps the object where it is in the world.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				SetParentLocal(value);
				position = pos;
				rotation = rot;
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				m_localScale = new Vector3(Divide(scale.x, parentScale.x), Divide(scale.y, parentScale.y), Divide(scale.z, parentScale.z));
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (m_parent != null) m_parent.children.Remove(this);
			m_parent = value;
			if (value != null) value.children.Add(this);
		}

		internal void CopyLocal(Transform source)
		{
			m_localPosition = source.m_localPosition;
			m_localRotation = source.m_localRotation;
			m_localScale = source.m_localScale;
		}

		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		internal Vector3 lossyScale
		{
			get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		Vector3 TransformPoint(Vector3 p)
		{
			for (Transform t = this; t != null; t = t.m_parent)
				p = t.m_localPosition + t.m_localRotation * Vector3.Scale(t.m_localScale, p);
			return p;
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			if (m_parent != null) p = m_parent.InverseTransformPoint(p);
			p = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
			return new Vector3(Divide(p.x, m_localScale.x), Divide(p.y, m_localScale.y), Divide(p.z, m_localScale.z));
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }

		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(x, y, z);
			if (relativeTo == Space.Self) m_localRotation = m_localRotation * turn;
			else rotation = turn * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}
	}
}
