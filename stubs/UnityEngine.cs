// Stands in for the Unity engine and its ad service: what the scripts call, and a frame loop.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool (Object o) => o != null;
	}

	public class GameObject : Object
	{
		public string tag;
		public bool activeSelf = true;
		public Transform transform = new ();

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			Engine.components.Add (new T { gameObject = this });
			return (T)Engine.components[^1];
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; init; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => Engine.components.OfType<T> ().FirstOrDefault (c => c.gameObject == gameObject);
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool started;

		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Time.time + time));

		/// <summary>
		/// Only this script's method is called, with each value as a separate argument; Unity sends
		/// to every script on the object, passes at most one value and reports a missing receiver.
		/// </summary>
		public void SendMessage (string methodName, params object[] values) =>
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, values);
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.Identity;

		public Vector3 TransformPoint (Vector3 point) => position + Vector3.Transform (point, rotation);
	}

	public class Collider : Component { }

	public class Camera : Component
	{
		public static Camera main;
	}

	public class AudioSource : Component
	{
		public void Play ()
		{
			if (!AudioListener.pause)
				Debug.Log ("Playing " + gameObject.tag);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs = new ();
		public static int GetInt (string key) => prefs.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => prefs[key] = value;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Engine
	{
		internal static List<Component> components = new ();
		internal static List<(MonoBehaviour script, string method, float time)> invokes = new ();

		public static void Run (float seconds)
		{
			do {
				Time.time += Time.deltaTime = Time.timeScale / 64;
				foreach (string method in new[] { "Start", "Update", "LateUpdate" })
					foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ())
						if (script.enabled && script.gameObject.activeSelf && script.started != (method == "Start")) {
							script.started = true;
							script.SendMessage (method);
						}
				foreach (var call in invokes.ToList ())
					if (call.time <= Time.time && invokes.Remove (call))
						call.script.SendMessage (call.method);
			} while ((seconds -= 1 / 64f) > 0);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene (string name);

	public static class SceneManager
	{
		public static Action<string> sceneLoaded;
		static string active;

		public static Scene GetActiveScene () => new Scene (active);

		/// <summary>
		/// The scene loads at once and calls sceneLoaded with its name, whereas Unity finishes a
		/// LoadScene in the next frame.
		/// </summary>
		public static void LoadScene (string name)
		{
			Engine.components.Clear ();
			Engine.invokes.Clear ();
			sceneLoaded (active = name);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>
		/// Always reports an ad as ready.
		/// </summary>
		public static bool IsReady () => true;
		public static void Show () => Debug.Log ("Ad shown");
	}
}
