// Stand-in for the Unity engine's scene, objects and frames (UnityEngine), not the engine itself: only what the
// game's scripts and the start call. The start does the host's part: it builds objects, sets Input and calls
// Host.Frame. What a screen or a speaker would show is written as one console line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the object with its components and children into the scene; the copy's references to
		/// its own parts point at the copied parts.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localEulerAngles = rotation.eulerAngles;
			Host.appeared.Add(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Skip(1))
			{
				// MemberwiseClone is shallow, so an array that holds no part of the copied object,
				// such as the shared waypoints, stays the same array instance in the original and
				// the copy, whereas in Unity the clone gets its own array.
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				k.Copied();
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform.children.ToList())
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.ContainsKey(o))
				return map[o];
			if (value is Object[] a && a.Any(e => e != null && map.ContainsKey(e)))
			{
				a = (Object[])a.Clone();
				for (int i = 0; i < a.Length; i++)
					a[i] = (Object)Remap(a[i], map);
				return a;
			}
			return value;
		}

		/// <summary>
		/// Removes the object and its children after t seconds of game time.
		/// </summary>
		public static void Destroy(GameObject obj, float t = 0f)
		{
			Host.destroys.Add((obj, Time.time + t));
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf = true;
		/// <summary>
		/// A prefab is kept out of the scene: it and its children never run and are not found.
		/// </summary>
		public bool prefab;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

		public void SetActive(bool value)
		{
			activeSelf = value;
			Debug.Log(path + (value ? " shown" : " hidden"));
		}

		/// <summary>
		/// Awake and OnEnable of the new component wait for the next Host.Frame, whereas Unity
		/// calls them inside AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// The name is matched whole, unlike Unity's Find, which also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		/// <summary>
		/// Calls the method of that name, at any visibility, on each behaviour of an active object.
		/// </summary>
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
					received |= b.Call(method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log(path + " has no receiver for " + method);
		}

		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);

		internal void Remove(bool root = true)
		{
			if (destroyed)
				return;
			if (root)
			{
				Debug.Log("- " + path);
				transform.SetParent(null, false);
			}
			destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform.children)
				child.gameObject.Remove(false);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void SendMessage(string method, object value, SendMessageOptions options) => gameObject.SendMessage(method, value, options);

		public void SendMessage(string method, SendMessageOptions options) => gameObject.SendMessage(method, null, options);

		internal virtual void Copied() { }
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Only the parent's position is added, with its rotation and scale ignored, unlike Unity's
		/// transform hierarchy.
		/// </summary>
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Quaternion rotation => new Quaternion { eulerAngles = localEulerAngles };
		public Vector3 up => new Vector3(0, 1, 0);

		/// <summary>
		/// Moves along the parent's axes and ignores the object's own rotation, unlike Unity, whose
		/// Translate moves in the object's own space by default.
		/// </summary>
		public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);

		/// <summary>
		/// Turns to face the target: yaw about y, pitch about x.
		/// </summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			localEulerAngles = new Vector3((float)(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			if (worldPositionStays)
				position = world;
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started, shown;

		internal override void Copied() => awake = started = shown = false;

		public static void print(object message) => Debug.Log(message);

		public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);

		public void InvokeRepeating(string method, float time, float repeatRate)
		{
			Host.pending.Add(new Host.Pending { b = this, method = method, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() => Host.pending.RemoveAll(p => p.b == this && p.method != null);

		public void CancelInvoke(string method) => Host.pending.RemoveAll(p => p.b == this && p.method == method);

		/// <summary>
		/// Runs the routine at once up to its first yield; WaitForSeconds waits game time.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);

		internal bool Call(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				m.Invoke(this, ps.Length == 0 ? null : new[] { value == null ? null : Convert.ChangeType(value, ps[0].ParameterType) });
			}
			catch (Exception e)
			{
				Debug.Log(e.InnerException ?? e);
			}
			return true;
		}
	}

	/// <summary>
	/// The host's step: the start sets Input, then calls Frame once for each frame.
	/// </summary>
	public static class Host
	{
		public static float step = 0.02f;

		internal class Pending
		{
			public MonoBehaviour b;
			public string method;
			public IEnumerator routine;
			public float due, repeat;
		}

		internal static List<Pending> pending = new List<Pending>();
		internal static List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
		internal static List<GameObject> appeared = new List<GameObject>();

		/// <summary>
		/// Empties the scene and saved settings, and sets the clock back, for a new scene.
		/// </summary>
		public static void Reset()
		{
			GameObject.scene.Clear();
			pending.Clear();
			destroys.Clear();
			appeared.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.timeScale = 1;
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject g in appeared.Where(g => g.activeInHierarchy))
				Debug.Log("+ " + g.path + " at " + g.transform.position);
			appeared.Clear();
			List<MonoBehaviour> all = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in all)
			{
				if (!b.gameObject.activeInHierarchy)
					b.shown = false;
				else if (!b.awake)
				{
					b.awake = b.shown = true;
					b.Call("Awake");
					// OnEnable is called even when the behaviour's enabled flag is false, whereas
					// Unity calls it only for an enabled behaviour.
					b.Call("OnEnable");
				}
				else if (!b.shown)
				{
					b.shown = true;
					b.Call("OnEnable");
				}
			}
			foreach (MonoBehaviour b in all)
				if (b.awake && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in all)
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					b.Call("Update");
			pending.RemoveAll(p => p.b.gameObject.destroyed);
			foreach (Pending p in pending.Where(p => p.due <= Time.time).ToList())
			{
				// A coroutine on an inactive object is skipped but kept, so it resumes when the
				// object is shown again, whereas Unity stops coroutines when their object is
				// deactivated.
				if (!pending.Contains(p) || !p.b.gameObject.activeInHierarchy)
					continue;
				if (p.routine == null && p.repeat > 0)
					p.due += p.repeat;
				else
					pending.Remove(p);
				if (p.routine != null)
					Resume(p.b, p.routine);
				else
					p.b.Call(p.method);
			}
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				d.obj.Remove();
			}
			Input.touches.Clear();
			Input.keys.Clear();
		}

		internal static void Resume(MonoBehaviour b, IEnumerator routine)
		{
			try
			{
				// A yield without WaitForSeconds is due at the current time, so a coroutine
				// started in Update resumes later in the same Frame, not in the next frame as in
				// Unity.
				if (routine.MoveNext())
					pending.Add(new Pending { b = b, routine = routine, due = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0) });
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}
	}
}
