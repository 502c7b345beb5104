// Stand-in for the game engine (UnityEngine and its UI, scene and ad modules): not the engine,
// only the members the scripts call, run frame by frame by a host (the example or the tests)
// through Host. Nothing is drawn and no sound or animation plays; what was played is noted.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be cloned here, and only its own components, copied field by
		/// field, so reference fields are shared and no children are copied. Unity also accepts a
		/// component, cloning its whole object with its children.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components)
				copy.components.Add(c.CopyTo(copy));
			return copy as T;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>
		/// Destroying a component removes its whole GameObject here, unlike Unity, which removes
		/// just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) { Host.destroys.Add((Owner(obj), Host.now + t)); }

		public static void DontDestroyOnLoad(Object target) { Owner(target).kept = true; }

		static GameObject Owner(Object obj) { return obj as GameObject ?? ((Component)obj).gameObject; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform { get; } = new Transform();

		public GameObject(string name) { this.name = name; Host.objects.Add(this); }

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// OnDisable is never called here, unlike Unity, which calls it when an object is
		/// deactivated.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
				Host.Wake(this);
			else
				Host.Stop(this);
		}

		public static GameObject Find(string name) { return Host.objects.Find(o => o.active && o.name == name); }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		/// <summary>
		/// Awake and OnEnable do not run at once as in Unity; they wait for the next Host.Frame or
		/// a SetActive(true).
		/// </summary>
		public Component AddComponent(System.Type type)
		{
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, enabled, started;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = c.enabled = c.started = false;
			return c;
		}

		internal object Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(string methodName) { Host.Step(new Host.Routine { owner = gameObject, body = (IEnumerator)Call(methodName) }); }
	}

	/// <summary>The host's part: the scene's objects, frames, coroutines and scene loads.</summary>
	public static class Host
	{
		internal class Routine { public GameObject owner; public IEnumerator body; public int frame; public double until; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
		static List<Routine> routines = new List<Routine>();
		internal static double now;
		static int frame;
		internal static string level;

		/// <summary>Told the scene's name after a load, so that it can build that scene's objects.</summary>
		public static System.Action<string> SceneLoaded;

		/// <summary>A new run: no objects, saved data, time or pending work.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			PlayerPrefs.values.Clear();
			now = 0;
			level = null;
			SceneLoaded = null;
			Application.loadedLevelName = "";
			Application.systemLanguage = SystemLanguage.English;
			Application.quitRequested = false;
		}

		/// <summary>An object held as a prefab: it is not in the scene and does not run.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject o = new GameObject(name);
			objects.Remove(o);
			return o;
		}

		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			now += deltaTime;
			List<GameObject> live = objects.FindAll(o => o.active);
			foreach (GameObject o in live)
			{
				Wake(o);
				foreach (Component c in o.components.ToArray())
					if (!c.started && o.active)
					{
						c.started = true;
						c.Call("Start");
					}
			}
			foreach (GameObject o in live)
				foreach (Component c in o.components.ToArray())
					if (c.started && o.active && objects.Contains(o))
						c.Call("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && frame > r.frame && now >= r.until)
					Step(r);
			foreach ((GameObject obj, double at) d in destroys.ToArray())
				if (d.at <= now)
				{
					destroys.Remove(d);
					Kill(d.obj);
				}
			if (level != null)
			{
				string loaded = level;
				level = null;
				foreach (GameObject o in objects.ToArray())
					if (!o.kept)
						Kill(o);
				Application.loadedLevelName = loaded;
				SceneLoaded?.Invoke(loaded);
			}
		}

		internal static void Wake(GameObject o)
		{
			if (!o.active || !objects.Contains(o))
				return;
			foreach (Component c in o.components.ToArray())
			{
				if (!c.awoken)
				{
					c.awoken = true;
					c.Call("Awake");
				}
				if (!c.enabled)
				{
					c.enabled = true;
					c.Call("OnEnable");
				}
			}
		}

		internal static void Stop(GameObject o)
		{
			routines.RemoveAll(r => r.owner == o);
			foreach (Component c in o.components)
				c.enabled = false;
		}

		static void Kill(GameObject o)
		{
			objects.Remove(o);
			Stop(o);
		}

		internal static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.until = wait == null ? 0 : now + wait.seconds;
			routines.Add(r);
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;
		public Transform parent;

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

		/// <summary>
		/// worldPositionStays is ignored and no position changes, while Unity with true adjusts the
		/// local position to keep the world position.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays) { this.parent = parent; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)System.Math.Floor(f); }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }
		public static int Max(int a, int b) { return System.Math.Max(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * System.Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// max is never returned here, while Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage;
		public static bool quitRequested { get; internal set; }
		public static string screenshot { get; private set; }
		/// <summary>
		/// The working directory, not Unity's per-platform data folder.
		/// </summary>
		public static string persistentDataPath { get { return System.IO.Directory.GetCurrentDirectory(); } }

		public static void LoadLevel(string name) { Host.level = name; }

		public static void Quit() { quitRequested = true; }

		/// <summary>
		/// Only records the name; Unity writes an image file.
		/// </summary>
		public static void CaptureScreenshot(string filename) { screenshot = filename; }
	}

	public class Logger
	{
		public bool logEnabled = true;
	}

	public static class Debug
	{
		public static Logger logger { get; } = new Logger();

		public static void Log(object message)
		{
			if (logger.logEnabled)
				System.Console.WriteLine(message);
		}

		public static void LogError(object message) { Log(message); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// Does nothing, so values live only in memory until Host.Reset, whereas Unity writes them
		/// to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float pitch = 1f;
		public bool loop;
		public int timeSamples;
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public class Animation : Component
	{
		public string lastPlayed;
		public bool isPlaying;

		public void Play() { Play(""); }

		public void Play(string animation)
		{
			lastPlayed = animation;
			isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	public class MultilineAttribute : System.Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f);
		public int fontSize = 14;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Image : Component
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Outline : Component
	{
		public Color effectColor;
	}
}

// ExitPanel has `using` it: the namespace exists and holds nothing.
namespace UnityEngine.SceneManagement { }

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	/// <summary>Stand-in for the ad service: always ready, shows nothing and reports the video as watched.</summary>
	public static class Advertisement
	{
		public static bool IsReady() { return true; }

		public static void Show(string placementId, ShowOptions options) { options.resultCallback(ShowResult.Finished); }
	}
}
