// Stand-in for the Unity engine (4.x API): only the members the game's scripts use, and Host, which
// does the player's part (loads scenes through a builder, runs frames, delivers collisions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<string> builder;
		internal static int frameCount;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static string pendingLevel;
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();

		static IEnumerable<MonoBehaviour> Running()
		{
			return scene.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.enabled);
		}

		public static void Frame(float dt)
		{
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Running())
				b.Begin();
			foreach (MonoBehaviour b in Running())
				b.Call("Update");
			foreach (MonoBehaviour b in Running())
				b.Step();
			foreach (MonoBehaviour b in Running())
				b.Call("LateUpdate");
			AsyncOperation load = loads.FirstOrDefault(a => a.allowSceneActivation);
			if (load != null)
			{
				loads.Remove(load);
				load.isDone = true;
				pendingLevel = load.level;
			}
			if (pendingLevel != null)
				Load(pendingLevel);
		}

		public static void Load(string level)
		{
			pendingLevel = null;
			scene.Clear();
			Application.loadedLevelName = level;
			Debug.Log("Loaded level " + level);
			builder(level);
			foreach (GameObject g in scene.Where(g => g.activeInHierarchy).ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					b.Wake();
		}

		public static void Collide(GameObject target, GameObject body)
		{
			target.SendMessage("OnCollisionEnter", new Collision { gameObject = body });
		}

		public static void Trigger(GameObject target, GameObject body, bool enter)
		{
			target.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", new Collider { gameObject = body });
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public void SendMessage(string method, object value = null)
		{
			// A message with no matching method is ignored silently in this stub, whereas Unity by
			// default logs an error when nothing receives it.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				b.Call(method, value);
		}

		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return Host.scene.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, names, names.Length - 1));
		}

		static bool Matches(Transform t, string[] names, int i)
		{
			if (i < 0)
				return true;
			return t != null && t.gameObject.name == names[i] && Matches(t.parent, names, i - 1);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator body;
			public object wait;
			public int frame;
		}

		bool awoken, started;
		List<Routine> routines = new List<Routine>();
		Dictionary<string, float> invokes = new Dictionary<string, float>();

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
		}

		internal void Begin()
		{
			Wake();
			if (!started)
			{
				started = true;
				Call("Start");
			}
		}

		internal object Call(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		internal void Step()
		{
			foreach (Routine r in routines.ToArray())
			{
				YieldInstruction wait = r.wait as YieldInstruction;
				if (routines.Contains(r) && r.frame < Host.frameCount && (wait == null || wait.Done()))
					Advance(r);
			}
			foreach (string method in invokes.Where(i => i.Value <= Time.time).Select(i => i.Key).ToArray())
			{
				invokes.Remove(method);
				Call(method);
			}
		}

		void Advance(Routine r)
		{
			if (r.body.MoveNext())
			{
				r.wait = r.body.Current;
				r.frame = Host.frameCount;
			}
			else
				routines.Remove(r);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			routines.Add(r);
			Advance(r);
		}

		public void StartCoroutine(string method)
		{
			StartCoroutine((IEnumerator)Call(method));
		}

		public void StopAllCoroutines()
		{
			routines.Clear();
		}

		public void Invoke(string method, float time)
		{
			// Scheduling the same method again replaces its earlier time in this stub, whereas
			// Unity keeps both pending calls.
			invokes[method] = Time.time + time;
		}

		public void CancelInvoke()
		{
			invokes.Clear();
		}
	}

	public class Transform : Component
	{
		public Vector3 position, localPosition;
		public Quaternion rotation;
		public Transform parent;

		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			// Ignores relativeTo and just adds to the stored Euler angles, which are never wrapped
			// into 0–360; Unity composes a real rotation in the given space.
			rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		/// <summary>
		/// Nothing applies velocity here, so bodies never move or collide on their own, unlike
		/// under Unity's physics.
		/// </summary>
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component
	{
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

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public enum Space { World, Self }

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public class YieldInstruction
	{
		internal virtual bool Done()
		{
			return true;
		}
	}

	public class WaitForSeconds : YieldInstruction
	{
		float until;

		public WaitForSeconds(float seconds)
		{
			until = Time.time + seconds;
		}

		internal override bool Done()
		{
			return Time.time >= until;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation = true;
		public bool isDone;
		internal string level;

		internal override bool Done()
		{
			return isDone;
		}
	}

	/// <summary>Fetches over real HTTP; HttpClient follows the http_proxy setting.</summary>
	public class WWW : YieldInstruction
	{
		public string url, error, data;
		public byte[] bytes;
		Task fetch;

		public WWW(string url)
		{
			this.url = url;
			fetch = Fetch();
		}

		async Task Fetch()
		{
			try
			{
				bytes = await new HttpClient().GetByteArrayAsync(url);
				data = System.Text.Encoding.UTF8.GetString(bytes);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		internal override bool Done()
		{
			return fetch.IsCompleted;
		}
	}

	public class Texture
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}

		/// <summary>True for PNG or JPEG data, the formats Unity decodes.</summary>
		public bool LoadImage(byte[] data)
		{
			bool png = data.Take(4).SequenceEqual(new byte[] { 0x89, 0x50, 0x4E, 0x47 });
			return png || data.Take(3).SequenceEqual(new byte[] { 0xFF, 0xD8, 0xFF });
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static string loadedLevelName;
		public static RuntimePlatform platform;

		public static void LoadLevel(string name)
		{
			Host.pendingLevel = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation load = new AsyncOperation { level = name };
			Host.loads.Add(load);
			return load;
		}

		public static void Quit()
		{
			// Only logs; Unity's player would quit.
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			// Only logs; Unity would open the address.
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so prefs are lost when the process ends, unlike Unity, which saves
		/// them to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void DeleteAll()
		{
			prefs.Clear();
		}

		public static int GetInt(string key)
		{
			return prefs.TryGetValue(key, out object v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out object v) && v is string ? (string)v : "";
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}
}
