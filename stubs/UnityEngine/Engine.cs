// Stand-in for Unity's engine services and frame loop (not Unity); StandIn is the host's part, not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return StandIn.FrameTime * timeScale; } }
		public static float timeSinceLevelLoad { get { return (float)StandIn.levelTime; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	// Input is set by the host: mousePosition, SetMouseButton and SetTouches.
	public static class Input {
		public static Vector3 mousePosition { get; set; }
		static readonly bool[] held = new bool[3];
		static readonly int[] pressed = new int[3];
		static Touch[] touches = new Touch[0];

		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return held[button] && pressed[button] == StandIn.frame; }
		public static void SetMouseButton(int button, bool down) {
			if (down && !held[button])
				pressed[button] = StandIn.frame;
			held[button] = down;
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static void SetTouches(params Touch[] current) { touches = current; }
	}

	public class AsyncOperation {
		public bool isDone { get { return true; } }
	}

	public static class Application {
		public static int loadedLevel { get; private set; }
		// The scene is emptied at the end of the frame.
		public static void LoadLevel(int index) {
			loadedLevel = index;
			StandIn.pendingLevel = index;
		}
		public static AsyncOperation LoadLevelAsync(int index) {
			LoadLevel(index);
			return new AsyncOperation();
		}
		// There is no browser: the address is written to standard output.
		public static void OpenURL(string url) { Console.WriteLine(url); }
	}

	// Kept in memory.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	// Waits in scaled time.
	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double wake;
		internal int frame;
		internal bool dead;

		// Runs up to the next yield: WaitForSeconds waits its time, anything else a frame.
		internal void Next() {
			frame = StandIn.frame;
			try {
				if (!routine.MoveNext())
					dead = true;
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				dead = true;
			}
			wake = StandIn.levelTime + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}

	public static class StandIn {
		internal const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static GameObject mouseTarget;
		internal static double levelTime;
		internal static int frame, pendingLevel = -1;

		internal static IEnumerable<GameObject> Scene() { return objects.Where(g => g.live); }
		internal static List<Collider> Colliders() {
			return Scene().Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
		}
		static List<MonoBehaviour> Scripts() { return Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		// A GameObject outside the scene: no messages and no Find until Instantiate clones it.
		public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

		public static void Reset() {
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			coroutines.Clear();
			destroys.Clear();
			touching.Clear();
			mouseTarget = null;
			levelTime = 0;
			Time.timeScale = 1;
			Application.LoadLevel(0);
			pendingLevel = -1;
			Input.mousePosition = Vector3.zero;
			Input.SetMouseButton(0, false);
			Input.SetTouches();
			PlayerPrefs.DeleteAll();
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
				Step();
		}

		public static void Step() {
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts) {
				if (!script.started && script.enabled && script.alive) {
					script.started = true;
					if (script.Call("Start", null) is IEnumerator routine)
						script.StartCoroutine(routine);
				}
			}
			Mouse();
			Send(scripts, "FixedUpdate");
			Triggers();
			Send(scripts, "Update");
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (!coroutine.owner.alive)
					coroutine.dead = true;
				else if (!coroutine.dead && coroutine.frame < frame && levelTime >= coroutine.wake - 1e-4)
					coroutine.Next();
			}
			coroutines.RemoveAll(c => c.dead);
			Send(scripts, "LateUpdate");
			foreach (var due in destroys.Where(d => d.Value <= levelTime + 1e-4).ToList()) {
				destroys.Remove(due);
				Kill(due.Key);
			}
			levelTime += Time.deltaTime;
			if (pendingLevel >= 0) {
				foreach (GameObject g in objects.Where(g => !g.asset).ToList())
					Kill(g);
				coroutines.Clear();
				destroys.Clear();
				levelTime = 0;
				pendingLevel = -1;
			}
			frame++;
		}

		static void Send(List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour script in scripts)
				if (script.started && script.enabled && script.alive)
					script.Call(message, null);
		}

		static void Send(GameObject target, string message, Collider other) {
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray())
				if (script.enabled && script.alive)
					script.Call(message, other);
		}

		// A press that hits a collider sends OnMouseDown to it, then OnMouseDrag while held and OnMouseUp.
		static void Mouse() {
			if (Input.GetMouseButtonDown(0)) {
				Camera camera = Camera.main;
				RaycastHit hit;
				mouseTarget = camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue) ? hit.collider.gameObject : null;
				if (mouseTarget != null)
					Send(mouseTarget, "OnMouseDown", null);
			} else if (mouseTarget != null) {
				Send(mouseTarget, Input.GetMouseButton(0) ? "OnMouseDrag" : "OnMouseUp", null);
				if (!Input.GetMouseButton(0))
					mouseTarget = null;
			}
		}

		// Overlapping boxes, one of them with a Rigidbody: OnTriggerEnter in the first frame, then OnTriggerStay.
		static void Triggers() {
			List<Collider> colliders = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in colliders.Where(c => c.rigidbody != null)) {
				foreach (Collider b in colliders) {
					if (a == b || now.Contains((b, a)) || !a.Overlaps(b) || !a.gameObject.live || !b.gameObject.live)
						continue;
					string message = touching.Contains((a, b)) || touching.Contains((b, a)) ? "OnTriggerStay" : "OnTriggerEnter";
					now.Add((a, b));
					Send(a.gameObject, message, b);
					Send(b.gameObject, message, a);
				}
			}
			touching = now;
		}

		static void Kill(Object obj) {
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			if (obj is GameObject g) {
				g.transform.SetParent(null);
				foreach (Transform child in g.transform.children.ToArray())
					Kill(child.gameObject);
				foreach (Component part in g.components)
					part.destroyed = true;
				objects.Remove(g);
			}
		}
	}
}
