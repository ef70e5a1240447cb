// Stands in for the Unity engine (UnityEngine and UnityEngine.UI), which is not here: only the members
// that the game's scripts, iTween, SmoothFollowCSharp and the example call. It draws nothing; it prints
// what a player would see change. Engine is the host's side: it loads a scene and runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static bool building;
		public static string levelToLoad;
		public static bool quit;

		internal static void Print(string line)
		{
			if (!building) Console.WriteLine(line);
		}

		// A new, empty scene; what the host builds in it before the first frame is not printed.
		public static void Load(string scene)
		{
			Console.WriteLine("scene " + scene);
			objects.Clear();
			levelToLoad = null;
			Application.loadedLevelName = scene;
			building = true;
		}

		public static void Frame(float seconds, KeyCode key = KeyCode.None, GameObject clicked = null)
		{
			building = false;
			Time.deltaTime = seconds * Time.timeScale;
			Input.key = key;
			Input.mouseUp = clicked != null;
			if (clicked != null) Input.mousePosition = clicked.transform.position;
			// Awake runs in the first frame here, unlike Unity, which calls it as soon as the
			// component is added to an active object.
			foreach (MonoBehaviour b in Running()) if (!b.awake) { b.awake = true; b.Call("Awake"); }
			foreach (MonoBehaviour b in Running()) if (!b.started) { b.started = true; b.Call("Start"); }
			// Coroutines step only for enabled behaviours, so disabling a script pauses them,
			// unlike Unity, where a disabled script's coroutines keep running.
			foreach (MonoBehaviour b in Running()) if (b.started) { b.Call("Update"); b.Resume(); }
			foreach (MonoBehaviour b in Running()) if (b.started) b.Call("LateUpdate");
			Input.key = KeyCode.None;
			Input.mouseUp = false;
		}

		static List<MonoBehaviour> Running()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value != activeSelf) Engine.Print((value ? "shown " : "hidden ") + name);
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		List<Routine> routines = new List<Routine>();

		class Routine
		{
			public string name;
			public IEnumerator body;
			public float wait;
		}

		internal void Call(string name)
		{
			MethodInfo method = Method(name);
			if (method != null) method.Invoke(this, null);
		}

		MethodInfo Method(string name)
		{
			return GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		public void StartCoroutine(string methodName)
		{
			Routine routine = new Routine { name = methodName, body = (IEnumerator)Method(methodName).Invoke(this, null) };
			routines.Add(routine);
			Step(routine);
		}

		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(r => r.name == methodName);
		}

		// Each frame after Update: a routine goes on once the seconds it waits for have passed in scaled time.
		internal void Resume()
		{
			foreach (Routine routine in routines.ToList())
				if ((routine.wait -= Time.deltaTime) <= 0) Step(routine);
		}

		void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) routines.Remove(routine);
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wait = wait == null ? 0 : wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation;
		public Transform parent;
		public string name { get { return gameObject.name; } }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject tagged = GameObject.FindWithTag("MainCamera"); return tagged == null ? null : tagged.GetComponent<Camera>(); } }

		/// <summary>
		/// The ray only starts at the screen point, unlike Unity, which casts it from the camera
		/// through that point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component
	{
	}

	public static class Physics
	{
		// The first active object with a Collider that stands where the ray starts.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			GameObject under = Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<Collider>() != null && o.transform.position.x == ray.origin.x && o.transform.position.y == ray.origin.y);
			hit = new RaycastHit { collider = under == null ? null : under.GetComponent<Collider>() };
			return under != null;
		}
	}

	public enum KeyCode { None, H, Escape, Menu }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static KeyCode key;
		internal static bool mouseUp;
		static Touch[] touches = new Touch[0]; // no touch screen here: the pointer is the mouse
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>
		/// True only in the one frame of a key action, unlike Unity, where GetKey stays true while
		/// the key is held.
		/// </summary>
		public static bool GetKey(KeyCode code)
		{
			return code == key;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, unlike Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		static void Set(string key, object value)
		{
			object old;
			if (!values.TryGetValue(key, out old) || !value.Equals(old)) Engine.Print("saved " + key + " = " + value);
			values[key] = value;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer, unlike Unity, which reports the platform the game runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get; internal set; }

		// The host loads that scene after the frame.
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Engine.Print("opened " + url);
		}
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightShadows shadows;
	}

	public static class AudioListener
	{
		static float level = 1;
		public static float volume { get { return level; } set { if (value != level) Engine.Print("volume " + value); level = value; } }
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public AudioRolloffMode rolloffMode;
		bool playing;

		public void Play()
		{
			if (!playing) Engine.Print("sound plays on " + gameObject.name);
			playing = true;
		}

		public void Stop()
		{
			if (playing) Engine.Print("sound stops on " + gameObject.name);
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Engine.Print("sound " + clip.name + " on " + gameObject.name);
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public void Play(string name)
		{
			Engine.Print("animation " + name + " on " + gameObject.name);
			playing = name;
		}

		public void Stop(string name)
		{
			if (name != playing) return;
			Engine.Print("animation " + name + " stops on " + gameObject.name);
			playing = null;
		}
	}

	public class Sprite
	{
		public string name;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public static class Resources
	{
		// The game's art is not shipped: a blank placeholder named after the path.
		public static object Load(string path, Type type)
		{
			// Ignores the type and never fails, unlike Unity, which returns null when nothing of
			// that type is at the path.
			return new Sprite { name = path };
		}
	}

	public struct Vector2
	{
		public float x, y;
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

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Keeps the angles as given, so -90 reads back as -90, unlike Unity, which reads angles
		/// back in 0 to 360.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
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

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message.ToString());
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string shown;
		public string text { get { return shown; } set { if (value != shown) Engine.Print(gameObject.name + ":" + value); shown = value; } }
	}

	public class Button : Component
	{
	}

	public class Image : Component
	{
		public Color color;
	}
}
