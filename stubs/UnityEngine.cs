// Stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts in src/
// call, and what the start needs to build a scene and run its frames (Scene). Lifecycle as in Unity:
// Awake once and OnEnable on activation, OnDisable on deactivation, Start before the first Update.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T FindObjectOfType<T>() where T : Object
		{
			return Scene.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		private bool active = true;

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool activeSelf => this.active;

		/// <summary>
		/// Only this object's own behaviours get OnEnable or OnDisable. Children under its
		/// transform are not affected, unlike Unity, where deactivating a parent disables its
		/// children too.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == this.active)
			{
				return;
			}
			this.active = value;
			foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Activate(value);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			this.components.Add(component);
			if (this.active && component is MonoBehaviour behaviour)
			{
				behaviour.Activate(true);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => this.gameObject.transform;

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform parent = this.transform; parent != null; parent = parent.parent)
			{
				T component = parent.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return default(T);
		}
	}

	public class MonoBehaviour : Component
	{
		private bool awoken;

		internal bool started;

		internal void Call(string method)
		{
			MethodInfo info = this.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
			{
				((Action)Delegate.CreateDelegate(typeof(Action), this, info))();
			}
		}

		internal void Activate(bool value)
		{
			if (value && !this.awoken)
			{
				this.awoken = true;
				this.Call("Awake");
			}
			this.Call(value ? "OnEnable" : "OnDisable");
		}
	}

	/// <summary>
	/// Not Unity's: the loaded scene's objects, and the frame loop that the engine would run.
	/// </summary>
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			// Only each object's own activeSelf is checked, unlike Unity, where a child under an
			// inactive parent gets no Start or Update.
			List<MonoBehaviour> behaviours = Scene.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeSelf))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeSelf))
			{
				behaviour.Call("Update");
			}
		}

		/// <summary>
		/// Unloads the scene: every object is deactivated and destroyed.
		/// </summary>
		public static void Unload()
		{
			foreach (GameObject gameObject in Scene.objects)
			{
				gameObject.SetActive(false);
				gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call("OnDestroy"));
			}
			Scene.objects.Clear();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		/// <summary>
		/// The angles turned by Rotate, added up.
		/// </summary>
		public Vector3 eulerAngles;

		public Transform parent;

		public void Rotate(Vector3 eulers)
		{
			// The angles are summed without wrapping, so they can be negative or pass 360, unlike
			// Unity, which reports eulerAngles in 0 to 360.
			this.eulerAngles = new Vector3(this.eulerAngles.x + eulers.x, this.eulerAngles.y + eulers.y, this.eulerAngles.z + eulers.z);
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Camera : Component
	{
	}

	public class Sprite : Object
	{
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive)
		{
			return Random.random.Next(minInclusive, maxExclusive);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Assignable, unlike Unity's read-only property. Tests point it at a new folder.
		/// </summary>
		public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
	}

	/// <summary>
	/// Keeps its values as key=value lines in PlayerPrefs.txt in Application.persistentDataPath, read on
	/// each call and written on each Set, so a value edited by hand is seen on the next frame.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string path => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		private static Dictionary<string, string> Read()
		{
			if (!File.Exists(PlayerPrefs.path))
			{
				return new Dictionary<string, string>();
			}
			return File.ReadAllLines(PlayerPrefs.path).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
		}

		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.Read().TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> values = PlayerPrefs.Read();
			values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(PlayerPrefs.path, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue)
		{
			return int.TryParse(PlayerPrefs.GetString(key, null), out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetString(key, value.ToString());
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
	}

	public class Scrollbar : Component
	{
		/// <summary>
		/// A value outside 0..1 is kept as given, unlike Unity's Scrollbar, which clamps it.
		/// </summary>
		public float value;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private UnityAction calls;

		public void AddListener(UnityAction call)
		{
			this.calls += call;
		}

		public void Invoke()
		{
			if (this.calls != null)
			{
				this.calls();
			}
		}
	}
}
