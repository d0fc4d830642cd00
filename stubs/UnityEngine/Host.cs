// Stand-in for the Unity engine (UnityEngine): the player loop, scene loading, time, input, physics
// overlaps, PlayerPrefs, Debug and Application. Host is what the host program (the example, the tests)
// drives: it registers the scene builders, runs frames of 1/60 s and presses keys, the mouse and the tilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<(Behaviour, Behaviour)> touching = new HashSet<(Behaviour, Behaviour)>();
		static string pendingScene;
		static bool inFrame;
		internal static bool loading;
		internal static int frameCount;
		public static bool quit { get; internal set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		internal static void LoadScene(string name)
		{
			if (inFrame)
			{
				pendingScene = name;
				return;
			}
			Drop(g => !g.root.dontDestroy);
			Debug.Log("Scene: " + name);
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject g in GameObject.all.ToList())
				if (g.transform.parent == null && g.activeInHierarchy)
					g.Propagate(true);
		}

		static void Drop(Func<GameObject, bool> which)
		{
			List<GameObject> dropped = GameObject.all.Where(which).ToList();
			foreach (MonoBehaviour behaviour in dropped.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				behaviour.Activate(false);
			SendAll("OnDestroy", dropped);
			foreach (GameObject g in dropped)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				GameObject.all.Remove(g);
			}
		}

		// A fresh start of the program: no objects, no saved preferences, time and input at rest.
		public static void Reset()
		{
			Drop(g => true);
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			Time.scaledTime = 0;
			Input.acceleration = Vector3.zero;
			quit = inFrame = false;
			pendingScene = null;
			touching.Clear();
		}

		public static void SetTilt(float x) { Input.acceleration = new Vector3(x, 0f, 0f); }
		public static void PressKey(KeyCode key) { Input.keyUp = key; }
		public static void PressMouseButton() { Input.mouseDown = true; }

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count && !quit; i++)
				RunFrame();
		}

		static void RunFrame()
		{
			inFrame = true;
			frameCount++;
			Time.scaledTime += Time.deltaTime;
			List<MonoBehaviour> live = Live();
			if (Time.timeScale > 0f)
				Physics();
			foreach (MonoBehaviour b in live.Where(b => !b.started && b.isActiveAndEnabled).ToList())
				b.StartUp();
			ForEach(live, b => b.Send("Update"));
			ForEach(live, b => b.RunCoroutines());
			ForEach(live, b => b.Send("LateUpdate"));
			Input.keyUp = null;
			Input.mouseDown = false;
			inFrame = false;
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return GameObject.activeObjects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void ForEach(List<MonoBehaviour> live, Action<MonoBehaviour> action)
		{
			foreach (MonoBehaviour b in live)
				if (b.started && b.isActiveAndEnabled && !quit)
					action(b);
		}

		// To every script of these objects that has woken, shown or not.
		internal static void SendAll(string message, IEnumerable<GameObject> objects)
		{
			foreach (MonoBehaviour b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList())
				b.Send(message);
		}

		// Boxes of enabled colliders on active objects (position +- size / 2): a pair that starts to
		// overlap gets the enter message, a 3D pair that stops gets OnTriggerExit.
		static void Physics()
		{
			var colliders = GameObject.activeObjects.SelectMany(g => g.components.OfType<Behaviour>())
				.Where(c => c.enabled && (c is Collider2D || c is Collider)).ToList();
			var now = new HashSet<(Behaviour, Behaviour)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Behaviour a = colliders[i], b = colliders[j];
					if (a is Collider2D != b is Collider2D || a.gameObject == b.gameObject)
						continue;
					Vector2 size = Size(a) + Size(b), gap = a.transform.position - b.transform.position;
					if (Math.Abs(gap.x) * 2 >= size.x || Math.Abs(gap.y) * 2 >= size.y)
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
						Touch(a, b, a is Collider2D ? "OnTriggerEnter2D" : "OnTriggerEnter");
				}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1 is Collider && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
				Touch(a, b, "OnTriggerExit");
			touching = now;
		}

		static Vector2 Size(Behaviour c) { return c is Collider2D c2 ? c2.size : (Vector2)((Collider)c).size; }
		static bool Trigger(Behaviour c) { return c is Collider2D c2 ? c2.isTrigger : ((Collider)c).isTrigger; }

		static void Touch(Behaviour a, Behaviour b, string trigger)
		{
			bool collision = a is Collider2D && !Trigger(a) && !Trigger(b);
			Vector2 point = (a.transform.position + b.transform.position) * 0.5f;
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (self.gameObject.activeInHierarchy && behaviour.enabled)
					{
						if (collision)
							behaviour.Send("OnCollisionEnter2D", new Collision2D(other.gameObject, point));
						else
							behaviour.Send(trigger, other);
					}
		}
	}

	public static class Time
	{
		internal static double scaledTime;
		public static float timeScale = 1f;
		public static float deltaTime { get { return timeScale / 60f; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static KeyCode? keyUp;
		internal static bool mouseDown;
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	// In memory: what a session stores lasts until Host.Reset.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void Quit()
		{
			Host.SendAll("OnApplicationQuit", GameObject.all);
			Host.quit = true;
		}

		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
		public static void LoadLevel(string name) { Host.LoadScene(name); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }
	}
}
