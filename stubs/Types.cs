// Stand-in for the rest of the Unity engine's API (UnityEngine) that the game's scripts call: values, camera,
// ray casts, input, time, saved settings, random numbers, log, animator, sound, renderers. No rendering,
// physics motion or animation clips: a change that a screen or a speaker would show is one console line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>
	/// An orthographic camera looking along +z.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the offset from the camera in world units, with no projection, rotation or pixel
		/// scale, unlike Unity, which returns screen pixels.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) => p - transform.position;

		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = transform.position + new Vector3(p.x, p.y, 0), direction = new Vector3(0, 0, 1) };
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled box of an active object that the ray (along +z, as the camera casts it)
		/// crosses; a box is center ± size/2 around its object's position, rotation ignored.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float nearest = float.MaxValue;
			foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy))
				foreach (BoxCollider b in g.components.OfType<BoxCollider>().Where(b => b.enabled))
				{
					Vector3 c = g.transform.position + b.center, h = b.size * 0.5f;
					if (Math.Abs(ray.origin.x - c.x) <= h.x && Math.Abs(ray.origin.y - c.y) <= h.y && c.z + h.z >= ray.origin.z && c.z - h.z < nearest)
					{
						nearest = c.z - h.z;
						hit.collider = b;
					}
				}
			return hit.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	/// <summary>
	/// Keeps the forces it is given; nothing moves by them.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 force, torque;

		public void AddRelativeForce(Vector3 f) => force += f;

		public void AddTorque(Vector3 t) => torque += t;
	}

	public enum KeyCode { F }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// What the host set for this frame.
	/// </summary>
	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static List<KeyCode> keys = new List<KeyCode>();

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept, in memory, and Host.Reset empties them, unlike Unity's PlayerPrefs,
		/// which also hold floats and strings and persist between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);

		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class HideInInspector : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		internal override void Copied() => bools = new Dictionary<string, bool>(bools);

		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

		public void SetBool(string name, bool value)
		{
			if (GetBool(name) != value)
				Debug.Log(gameObject.path + " anim " + name + " " + value);
			bools[name] = value;
		}

		public void SetTrigger(string name) => Debug.Log(gameObject.path + " anim " + name);
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Debug.Log(gameObject.path + " sound " + clip.name);

		public void Stop() => Debug.Log(gameObject.path + " sound stopped");
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class SkinnedMeshRenderer : Component
	{
		Material m;
		Material[] ms;

		public Material material => m ??= new Material();
		/// <summary>
		/// Two new materials are always made on first access, whatever the mesh, whereas Unity
		/// gives one material for each material slot of the renderer.
		/// </summary>
		public Material[] materials => ms ??= new[] { new Material(), new Material() };
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}
}
