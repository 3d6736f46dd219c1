// Stand-in for the Unity engine (4.x API), which is the host of these scripts and cannot be had
// here. It is no renderer or physics engine: it keeps the host's books (objects, components,
// messages, time, input, coroutines, scene loads) so that the scripts' own logic runs. Only the
// members that the scripts and the start call are here; PlayerLoop is the host's frame runner.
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

		public static implicit operator bool(Object o) => o != null;

		/// <summary>Active objects and their components of that type, in the order they were made.</summary>
		public static Object[] FindObjectsOfType(Type type) =>
			GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GameObject gameObject => this;
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds first each type that the component's [RequireComponent] names and the object lacks.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				PlayerLoop.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>Calls the method of that name, public or private, on each MonoBehaviour of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value);
		}

		public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Animation animation => gameObject.GetComponent<Animation>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		/// <summary>Runs the routine to its first yield now; PlayerLoop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
		public void StartCoroutine(string methodName, object value) => StartCoroutine((IEnumerator)Call(methodName, value));
		public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));
		public static void print(object message) => Debug.Log(message);

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName, null);
		}

		/// <summary>Calls the method of that name, if the class has it, with the value converted to its parameter's type.</summary>
		internal object Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			object[] args = method.GetParameters().Select(p => Convert.ChangeType(value, p.ParameterType)).ToArray();
			return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	/// <summary>The host's frame runner: the part of the engine that a start calls.</summary>
	public static class PlayerLoop
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

		/// <summary>Presses the key for the next frame.</summary>
		public static void Press(KeyCode key) => Input.next.Add(key);

		/// <summary>
		/// Runs one frame of the given length: Awake, Start and Update passes over the MonoBehaviours of
		/// active objects in the order they were made, then the coroutines and Invokes that are due in
		/// scaled game time. True when a scene load that was asked for ended the scene at the frame's end.
		/// </summary>
		public static bool Frame(float seconds)
		{
			Input.down = Input.next;
			Input.next = new HashSet<KeyCode>();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live())
				Wake(behaviour);
			foreach (MonoBehaviour behaviour in Live().Where(b => b.enabled && !b.started)) {
				Wake(behaviour);
				behaviour.started = true;
				behaviour.Call("Start", null);
			}
			foreach (MonoBehaviour behaviour in Live().Where(b => b.enabled && b.started))
				behaviour.Call("Update", null);
			List<(IEnumerator routine, float at)> due = waiting.FindAll(w => w.at <= Time.time);
			waiting.RemoveAll(w => w.at <= Time.time);
			foreach (var entry in due)
				Resume(entry.routine);
			if (!Application.isLoadingLevel)
				return false;
			Unload();
			return true;
		}

		/// <summary>Ends the current scene: its objects, their coroutines and any pending load.</summary>
		public static void Unload()
		{
			Application.isLoadingLevel = false;
			GameObject.all.Clear();
			behaviours.Clear();
			waiting.Clear();
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		/// <summary>Each behaviour whose object is active when its turn comes.</summary>
		static IEnumerable<MonoBehaviour> Live() => behaviours.ToList().Where(b => b.gameObject.activeInHierarchy);

		static void Wake(MonoBehaviour behaviour)
		{
			if (behaviour.awake)
				return;
			behaviour.awake = true;
			behaviour.Call("Awake", null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 up => rotation * new Vector3(0, 1, 0);
		public Transform GetChild(int index) => children[index];
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
		public static Quaternion Euler(float x, float y, float z) => About(0, 1, 0, y) * About(1, 0, 0, x) * About(0, 0, 1, z);

		static Quaternion About(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float Max(float a, float b) => Math.Max(a, b);
	}

	public static class Time
	{
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

	public static class Input
	{
		internal static HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		/// <summary>A key is held for the one frame of its press.</summary>
		public static bool GetKey(KeyCode key) => down.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Application
	{
		/// <summary>The scene last asked for, by name or by index.</summary>
		public static object requestedLevel;
		public static bool isLoadingLevel { get; internal set; }

		public static void LoadLevel(string name) => Load(name);
		public static void LoadLevel(int index) => Load(index);

		static void Load(object level)
		{
			requestedLevel = level;
			isLoadingLevel = true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public static class Screen
	{
		public static bool lockCursor;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}

	public class Animation : Behaviour
	{
		string playing;

		public void CrossFade(string animation, float fadeLength) => playing = animation;
		// With no clip lengths here, the playing clip never ends, so a queued one starts only when none plays.
		public void CrossFadeQueued(string animation, float fadeLength) => playing ??= animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Collision
	{
		public readonly Collider collider;

		public Collision(Collider collider) => this.collider = collider;

		public GameObject gameObject => collider.gameObject;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }
	public class Camera : Behaviour { }
	public class AudioClip : Object { }
	public class GUISkin : Object { }
	public class Texture2D : Object { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) => this.type = type;
	}

	public sealed class HideInInspector : Attribute { }
}
