// Stand-in for the Unity engine's player loop, and the driver a host program (the example, the
// tests) plays it with: scene builders per build index, one frame at a time, input, prefabs
// registered as resources, and what the frame drew with GUI and the events it recorded.
// Plain: no renderer, no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One GUI call of the last OnGUI pass: kind is label, box, texture or button.</summary>
	public struct Drawn
	{
		public string kind, text;
		public Rect rect;
		public override string ToString() { return kind + " \"" + text + "\" at " + rect; }
	}

	public static class Host
	{
		public const float Step = 1f / 60f;

		/// <summary>The builder of each scene, by build index.</summary>
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		/// <summary>Logs, errors, URLs opened, ads, shares, scene loads and quit, in order.</summary>
		public static readonly List<string> Events = new List<string>();
		/// <summary>What the last OnGUI pass drew.</summary>
		public static readonly List<Drawn> Gui = new List<Drawn>();
		public static bool QuitRequested;
		/// <summary>Plug-ins advanced once a frame, after LateUpdate.</summary>
		public static event Action Tick;

		// Input the host sets.
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static Vector3 Acceleration;
		public static Vector2? TouchAt;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		static Vector2? click;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame, pendingLevel = -1;
		internal static AsyncOperation loading;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static void Key(KeyCode key) { keysNext.Add(key); }
		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void Prefab(GameObject prefab) { prefabs[prefab.name] = prefab; }
		internal static GameObject FindPrefab(string name) { prefabs.TryGetValue(name, out GameObject g); return g ? g : null; }
		public static void Record(string e) { Events.Add(e); }

		/// <summary>Every live object, active or not.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g); } }

		/// <summary>By name or path: an active object first, else any; null when there is none.</summary>
		public static GameObject Find(string name)
		{
			return GameObject.Find(name) ?? Objects.FirstOrDefault(g => ("/" + Path(g)).EndsWith("/" + name));
		}

		static string Path(GameObject g)
		{
			return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
		}

		/// <summary>Clears the scene, the input, the events and the time scale: a fresh start.</summary>
		public static void Reset()
		{
			Clear();
			Events.Clear(); Gui.Clear(); Axes.Clear(); keysNext.Clear(); keysDown.Clear();
			Acceleration = Vector3.zero; TouchAt = null; click = null;
			QuitRequested = false; pendingLevel = -1; loading = null;
			Time.timeScale = 1;
		}

		/// <summary>Destroys every object of the scene and builds scene n.</summary>
		public static void Load(int n)
		{
			if (!Scenes.ContainsKey(n)) { Record("error: Level " + n + " couldn't be loaded because it is not in the build"); return; }
			Clear();
			Application.loadedLevel = n;
			Scenes[n]();
			Record("scene loaded: " + n);
		}

		static void Clear()
		{
			foreach (GameObject g in objects.ToList()) Destroy(g);
			objects.Clear(); components.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step) && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			keysDown.Clear(); keysDown.UnionWith(keysNext); keysNext.Clear();
			if (loading != null && (loading.progress = Math.Min(1, loading.progress + 0.1f)) >= 1) { pendingLevel = loading.level; loading = null; }

			foreach (Component c in components.ToList())
				if (c && !c.awoken && c.gameObject.activeInHierarchy) { c.awoken = true; Call(c, "Awake"); }
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
				if (b && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0)
			{
				Message("FixedUpdate");
				foreach (Rigidbody r in components.OfType<Rigidbody>().ToList())
					if (r && r.gameObject.activeInHierarchy) r.transform.position += r.velocity * Time.deltaTime;
			}
			Message("Update");
			foreach (var i in invokes.ToList())
				if (!i.owner) invokes.Remove(i);
				else if (i.due <= Time.time) { invokes.Remove(i); Call(i.owner, i.method); }
			foreach (Coroutine c in routines.ToList())
				if (!c.owner) routines.Remove(c);
				else if (c.wakeAt <= Time.time && c.wakeFrame <= frame) { routines.Remove(c); Resume(c); }
			Destroys();
			Message("LateUpdate");
			Tick?.Invoke();
			Gui.Clear();
			foreach (Behaviour b in Live()) { groups.Clear(); Call(b, "OnGUI"); }
			click = null;
			Destroys();
			components.RemoveAll(c => !c);
			objects.RemoveAll(g => !g);
			if (pendingLevel >= 0) { int n = pendingLevel; pendingLevel = -1; Load(n); }
		}

		static IEnumerable<Behaviour> Live()
		{
			return components.OfType<Behaviour>().ToList().Where(b => b && b.started && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void Message(string name) { foreach (Behaviour b in Live()) Call(b, name); }

		static void Destroys()
		{
			foreach (var d in destroys.ToList())
				if (d.due <= Time.time) { destroys.Remove(d); Destroy(d.obj); }
		}

		static void Destroy(Object o)
		{
			if (!o) return;
			o.destroyed = true;
			if (o is Component c) { c.gameObject.components.Remove(c); return; }
			var g = (GameObject)o;
			foreach (Component k in g.components) k.destroyed = true;
			foreach (Transform child in g.transform.children.ToList()) Destroy(child.gameObject);
			g.transform.parent = null;
		}

		/// <summary>The physics engine's report: obj collides with (OnCollisionEnter) or enters the
		/// trigger of (OnTriggerEnter) the collider of the object named other. It reports nothing for
		/// an inactive object.</summary>
		public static void Collide(GameObject obj, string other, bool trigger)
		{
			if (!obj.activeInHierarchy) throw new InvalidOperationException(obj.name + " is inactive: the physics engine reports no collision for it");
			GameObject o = GameObject.Find(other);
			bool made = o == null;
			if (made) o = new GameObject(other);
			Collider col = o.GetComponent<Collider>() ?? o.AddComponent<Collider>();
			var collision = new Collision { gameObject = o, contacts = new[] { new ContactPoint { otherCollider = col } } };
			foreach (Component c in obj.components.ToList()) Call(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)col : collision);
			if (made) Destroy(o);
		}

		internal static void Resume(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return;
			}
			catch (Exception e) { Fail(c.owner, "coroutine", e); return; }
			c.wakeFrame = frame + 1;
			c.wakeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add(c);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a message by name, whatever its access; an exception is recorded as an
		/// error and the loop goes on.</summary>
		internal static object Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Fail(c, name, e.InnerException); }
			return null;
		}

		static void Fail(Component c, string where, Exception e)
		{
			Record("error: exception in " + c.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		// IMGUI: calls are recorded; a button takes the pending click that lies in its rect.
		internal static void Draw(string kind, Rect r, string text)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : Vector2.zero;
			Gui.Add(new Drawn { kind = kind, text = text, rect = new Rect(r.x + o.x, r.y + o.y, r.width, r.height) });
		}
		internal static bool Clicked()
		{
			Rect r = Gui[Gui.Count - 1].rect;
			if (click == null || !r.Contains(click.Value)) return false;
			click = null;
			return true;
		}
		internal static void BeginGroup(Rect r)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : Vector2.zero;
			groups.Push(new Vector2(o.x + r.x, o.y + r.y));
		}
		internal static void EndGroup() { if (groups.Count > 0) groups.Pop(); }

		public static string Prefs() { return PlayerPrefs.Dump(); }
	}
}
