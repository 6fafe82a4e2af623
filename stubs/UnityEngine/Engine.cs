// A plain stand-in for the Unity engine, which can't run here (see README.md). Engine is the
// stand-in's own host side (Unity has no such class): the part of the player that a host drives,
// with frames, scene builders, prefabs, input and what went out to places that don't exist here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static double now;
		internal static int frame;
		internal static string pendingLevel;

		// Input that a host gives: the mouse, held keys, the accelerometer and touches.
		public static Vector3 MousePosition;
		public static bool MouseHeld;
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static Vector3 Acceleration;
		public static readonly List<Touch> Touches = new List<Touch>();

		// What went out to places that don't exist here, and what the scripts threw.
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> AndroidCalls = new List<string>();
		public static readonly List<string> LoadedLevels = new List<string>();
		public static readonly List<Exception> Exceptions = new List<Exception>();

		// Scene names match without regard to case, as Unity's do.
		internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

		internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public object wait;
			public double resumeAt;
			public int lastFrame;
			public Coroutine handle = new Coroutine();
		}

		public static void RegisterScene(string name, Action build) { Scenes[name] = build; }

		// A prefab stays out of the scene: Resources.Load returns it and Instantiate clones it.
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			foreach (Transform t in prefab.GetComponentsInChildren<Transform>())
			{
				t.gameObject.inScene = false;
				objects.Remove(t.gameObject);
			}
			prefabs[path] = prefab;
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) go.DestroyTree();
			objects.Clear(); routines.Clear(); invokes.Clear(); prefabs.Clear(); Scenes.Clear();
			OpenedUrls.Clear(); AndroidCalls.Clear(); LoadedLevels.Clear(); Exceptions.Clear();
			Keys.Clear(); Touches.Clear(); MouseHeld = false; MousePosition = Vector3.zero; Acceleration = Vector3.zero;
			Input.Reset();
			now = 0; frame = 0; pendingLevel = null;
			Time.timeScale = 1; Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Screen.SetResolution(1280, 800, true);
			Application.loadedLevelName = string.Empty;
			AudioListener.volume = 1;
			RenderSettings.skybox = null; RenderSettings.fog = false;
		}

		public static void Run(float seconds, float dt = 1 / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		public static void Frame(float dt = 1 / 60f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			Input.BeginFrame();
			// What Awake or Start creates gets its own Awake and Start in this same frame.
			for (bool pending = true; pending; )
			{
				// No OnEnable is sent here as a script comes to life. Unity calls OnEnable on an
				// enabled script right after its Awake.
				pending = false;
				List<MonoBehaviour> all = Behaviours();
				foreach (MonoBehaviour b in all)
					if (!b.awoken && Live(b, false)) { b.awoken = pending = true; Call(b, "Awake", null); }
				foreach (MonoBehaviour b in all)
					if (b.awoken && !b.started && Live(b, true)) { b.started = pending = true; Call(b, "Start", null); }
			}
			if (Input.GetMouseButtonDown(0))
			{
				GameObject target = UnderMouse();
				if (target) target.SendMessage("OnMouseDown");
			}
			// FixedUpdate runs once per frame here, with the frame's own deltaTime. Unity runs it
			// on a fixed timestep, zero or more times in a frame.
			Send("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Send("Update");
			RunInvokes();
			RunRoutines(false);
			Send("LateUpdate");
			Send("OnGUI");   // the layout event
			Send("OnGUI");   // the repaint event
			RunRoutines(true);
			Input.EndFrame();
			if (pendingLevel != null) LoadNow();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour b, bool needEnabled)
		{
			return b && b.gameObject.activeInHierarchy && (b.enabled || !needEnabled);
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b, true)) Call(b, message, null);
		}

		static GameObject UnderMouse()
		{
			Vector3 mouse = Input.mousePosition;
			GUITexture gui = objects.SelectMany(g => g.components.OfType<GUITexture>())
				.Where(t => t.enabled && t.gameObject.activeInHierarchy && t.HitTest(mouse))
				.OrderBy(t => t.transform.position.z).LastOrDefault();
			if (gui) return gui.gameObject;
			RaycastHit hit;
			Camera cam = Camera.main;
			return cam && Physics.Raycast(cam.ScreenPointToRay(mouse), out hit) ? hit.collider.gameObject : null;
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name);
			return methods[key] = m;
		}

		// Calls a script message by name, as Unity does: private ones too, a coroutine is started,
		// and an exception is logged and kept, the frame going on.
		internal static object Call(MonoBehaviour b, string name, object arg, bool startRoutine = true)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return null;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (startRoutine && result is IEnumerator) StartRoutine(b, (IEnumerator)result);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Exceptions.Add(e.InnerException);
				Console.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name = null)
		{
			Routine r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			r.lastFrame = frame;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Exceptions.Add(e); Console.WriteLine(e); more = false; }
			if (!more)
			{
				r.handle.done = true;
				routines.Remove(r);
				return;
			}
			r.wait = r.body.Current;
			if (r.wait is WaitForSeconds) r.resumeAt = now + ((WaitForSeconds)r.wait).seconds;
		}

		static bool Ready(Routine r, bool endOfFrame)
		{
			if (r.wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (r.wait is WaitForSeconds) return now >= r.resumeAt - 1e-6;
			if (r.wait is Coroutine) return ((Coroutine)r.wait).done;
			// Any other yielded value, an AsyncOperation included, resumes the routine on the next
			// frame. Unity holds a routine that yields an AsyncOperation until that operation is
			// done.
			return r.lastFrame < frame;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && Live(r.owner, false) && Ready(r, endOfFrame)) Step(r);
		}

		static void RunInvokes()
		{
			invokes.RemoveAll(i => !i.owner);
			while (true)
			{
				Invocation next = invokes.Where(i => i.due <= now + 1e-6 && Live(i.owner, true)).OrderBy(i => i.due).FirstOrDefault();
				if (next == null) return;
				if (next.rate > 0) next.due += next.rate;
				else invokes.Remove(next);
				Call(next.owner, next.method, null);
			}
		}

		// Points the references that a clone copied into its source's tree at the clone's own.
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object target;
					if (v is Object && map.TryGetValue((Object)v, out target)) f.SetValue(c, target);
					else if (v is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array copy = (Array)((Array)v).Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							Object o = copy.GetValue(i) as Object;
							if (o != null && map.TryGetValue(o, out target)) copy.SetValue(target, i);
						}
						f.SetValue(c, copy);
					}
				}
		}

		static void LoadNow()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) go.DestroyTree();
			routines.RemoveAll(r => !r.owner);
			invokes.RemoveAll(i => !i.owner);
			level = Scenes.Keys.FirstOrDefault(k => Scenes.Comparer.Equals(k, level)) ?? level;
			Application.loadedLevelName = level;
			LoadedLevels.Add(level);
			Debug.Log("Loaded level " + level);
			Action build;
			// Here a name with no registered scene still counts as loaded, after the old scene's
			// objects are gone. Unity logs an error for a level it can't find and leaves the
			// current scene as it is.
			if (Scenes.TryGetValue(level, out build)) build();
		}
	}
}
