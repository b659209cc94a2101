// Stand-in for the Unity player loop, used by the start and the tests: scenes and prefabs from
// registered builders, 0.02 s frames (Start, FixedUpdate with rigidbodies and triggers, Update,
// Invoke, coroutines, tweens, destroys, scene loads) and the input that the commands give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Player
	{
		public const float frame = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static bool buildingAsset;
		internal static List<Component> awaiting;
		internal static string pendingLevel;
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
		static readonly List<(double due, MonoBehaviour owner, Action act)> timers = new List<(double, MonoBehaviour, Action)>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static double clock;
		static tk2dButton held;

		/// <summary>Clears the world, time and input, for a fresh start.</summary>
		public static void Reset()
		{
			Clear();
			Time.timeScale = 1;
			quit = false;
			pendingLevel = null;
			destroyQueue.Clear();
			held = null;
			Input.held = Input.down = Input.up = false;
			Input.key = KeyCode.None;
		}

		static void Clear()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			timers.Clear();
			touching.Clear();
			iTween.tweens.Clear();
		}

		/// <summary>Destroys every object and runs the builder of the scene.</summary>
		public static void Load(string name)
		{
			Clear();
			Application.loadedLevelName = name;
			Build(scenes[name]);
		}

		/// <summary>Runs a builder; Awake comes for all its components, in order, once it returns.</summary>
		static void Build(Action builder)
		{
			if (awaiting != null) { builder(); return; }
			awaiting = new List<Component>();
			try { builder(); }
			finally
			{
				List<Component> built = awaiting;
				awaiting = null;
				foreach (Component c in built) c.Awake();
			}
		}

		internal static GameObject Asset(string path)
		{
			GameObject asset;
			if (!assets.TryGetValue(path, out asset) && prefabs.ContainsKey(path))
			{
				buildingAsset = true;
				try { asset = prefabs[path](); }
				finally { buildingAsset = false; }
				asset.prefab = prefabs[path];
				assets[path] = asset;
			}
			return asset;
		}

		/// <summary>A new copy of a prefab, its root named NAME(Clone).</summary>
		internal static GameObject Instantiate(GameObject prefab)
		{
			GameObject made = null;
			Build(() => { made = prefab.prefab(); made.name = prefab.name + "(Clone)"; });
			return made;
		}

		internal static void Later(MonoBehaviour owner, double seconds, Action act) { timers.Add((clock + seconds, owner, act)); }

		/// <summary>Runs a coroutine to its next yield and wakes it when that is due.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Later(owner, wait == null ? 0 : wait.seconds, () => Step(owner, routine));
		}

		static List<MonoBehaviour> Behaviours() { return All<MonoBehaviour>().Where(b => b.enabled).ToList(); }

		static List<T> All<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static bool Live(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && !b.gameObject.destroyed; }

		public static void Frame()
		{
			List<MonoBehaviour> starting;
			while ((starting = Behaviours().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in starting) { b.started = true; if (Live(b)) b.Send("Start"); }
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour b in Behaviours()) if (Live(b)) b.Send("FixedUpdate");
				foreach (Rigidbody r in All<Rigidbody>()) r.transform.position += r.velocity * Time.fixedDeltaTime;
				Triggers();
			}
			foreach (MonoBehaviour b in Behaviours()) if (Live(b) && b.started) b.Send("Update");
			clock += Time.deltaTime;
			foreach (var t in timers.Where(t => t.due <= clock).ToList())
			{
				timers.Remove(t);
				if (t.owner) t.act();
			}
			iTween.Tick(Time.deltaTime);
			foreach (AudioSource a in All<AudioSource>()) if (a.isPlaying) a.Tick(frame);
			foreach (Object o in destroyQueue.ToList()) Remove(o);
			destroyQueue.Clear();
			if (pendingLevel != null) { string name = pendingLevel; pendingLevel = null; Load(name); }
			Input.down = Input.up = false;
			Input.key = KeyCode.None;
			Input.phase = TouchPhase.Stationary;
		}

		/// <summary>Runs the game for that many seconds of real time, at least one frame.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / frame)); i++) Frame();
		}

		static void Remove(Object o)
		{
			Component c = o as Component;
			if (c != null) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
			GameObject go = (GameObject)o;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			Mark(go.transform);
		}

		static void Mark(Transform t)
		{
			t.gameObject.destroyed = true;
			objects.Remove(t.gameObject);
			foreach (Transform child in t.children) Mark(child);
		}

		static Transform Root(Transform t) { return t.parent == null ? t : Root(t.parent); }

		static bool HasBody(Transform t) { return t != null && (t.rigidbody != null || HasBody(t.parent)); }

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.transform.position - b.transform.position, sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(d[i]) * 2 >= Math.Abs(a.size[i] * sa[i]) + Math.Abs(b.size[i] * sb[i])) return false;
			return true;
		}

		/// <summary>Boxes of different object trees, one under a Rigidbody, that start or stop overlapping.</summary>
		static void Triggers()
		{
			List<BoxCollider> boxes = All<BoxCollider>();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (Root(a.transform) != Root(b.transform) && (HasBody(a.transform) || HasBody(b.transform)) && Overlap(a, b)) now.Add((a, b));
				}
			foreach (var p in now.Where(p => !touching.Contains(p))) Message(p, "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p))) Message(p, "OnTriggerExit");
			touching = now;
		}

		static void Message((BoxCollider a, BoxCollider b) p, string method)
		{
			foreach (MonoBehaviour m in p.a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (Live(m)) m.Send(method, p.b);
			foreach (MonoBehaviour m in p.b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (Live(m)) m.Send(method, p.a);
		}

		/// <summary>Active, renderer (if any) enabled, scale not flat, within an orthographic camera's view.</summary>
		public static bool OnScreen(GameObject go)
		{
			if (!go || !go.activeInHierarchy || (go.renderer != null && !go.renderer.enabled)) return false;
			Vector3 s = go.transform.lossyScale;
			if (s.x == 0 || s.y == 0) return false;
			return All<Camera>().Any(c =>
			{
				Vector3 p = c.WorldToScreenPoint(go.transform.position);
				return c.orthographic && p.x >= 0 && p.x <= 800 && p.y >= 0 && p.y <= 480;
			});
		}

		/// <summary>Finger 0 (the mouse) goes down at x y, or moves there if it is down.</summary>
		public static void Touch(float x, float y)
		{
			Input.phase = Input.held ? TouchPhase.Moved : TouchPhase.Began;
			Input.down = !Input.held;
			Input.held = true;
			Input.point = new Vector3(x, y, 0);
		}

		/// <summary>Finger 0 goes down on the button at x y and holds it.</summary>
		public static void Hold(tk2dButton button, float x, float y)
		{
			Touch(x, y);
			held = button;
			button.Down(0);
		}

		/// <summary>Finger 0 comes up; a held button gets its release.</summary>
		public static void Lift()
		{
			if (!Input.held) return;
			Input.held = false;
			Input.up = true;
			Input.phase = TouchPhase.Ended;
			tk2dButton b = held;
			held = null;
			if (b) b.Up();
		}

		public static void Key(KeyCode key) { Input.key = key; }
	}
}
