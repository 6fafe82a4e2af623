// A plain stand-in for the Unity engine, which can't run here (see README.md): time, input, screen,
// levels, prefs, resources, logging, physics queries, downloads, the Android bridge and the GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Here this is just deltaTime, with no smoothing, whereas Unity averages it over recent
		/// frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)Engine.now; } }
	}

	public enum KeyCode { None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 position;
		public Touch(Vector2 position) { this.position = position; }
	}

	public static class Input
	{
		static bool mouseNow, mouseBefore;
		static HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();

		internal static void Reset() { mouseNow = mouseBefore = false; keysNow.Clear(); keysBefore.Clear(); }
		internal static void BeginFrame()
		{
			mouseNow = Engine.MouseHeld || Engine.Touches.Count > 0;
			keysNow = new HashSet<KeyCode>(Engine.Keys);
		}
		internal static void EndFrame() { mouseBefore = mouseNow; keysBefore = keysNow; }

		// A touch also works the mouse, as Unity does by default.
		public static Vector3 mousePosition { get { return Engine.Touches.Count > 0 ? (Vector3)Engine.Touches[0].position : Engine.MousePosition; } }
		/// <summary>
		/// Only button 0 is tracked in this stub, so other buttons always read false; Unity also
		/// reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mouseBefore; }
		public static bool GetKey(KeyCode key) { return keysNow.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key) && !keysBefore.Contains(key); }
		public static Vector3 acceleration { get { return Engine.Acceleration; } }
		public static int touchCount { get { return Engine.Touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		static Screen() { SetResolution(1280, 800, true); }
		/// <summary>
		/// The fullscreen argument is ignored here, while Unity switches the window mode by it.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static float GetStreamProgressForLevel(string levelName) { return 1; }
		/// <summary>
		/// The URL is only logged and recorded here, not opened as Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); Engine.OpenedUrls.Add(url); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// Prefs live only in memory and Save does nothing, unlike Unity, which keeps them on disk
		/// between runs.
		/// </summary>
		public static void Save() { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal static Texture2D FromBytes(byte[] data)
		{
			bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			return png ? new Texture2D(BigEndian(data, 16), BigEndian(data, 20)) : null;
		}
		static int BigEndian(byte[] d, int at) { return d[at] << 24 | d[at + 1] << 16 | d[at + 2] << 8 | d[at + 3]; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab)) return prefab;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
			{
				Texture2D texture = Texture2D.FromBytes(File.ReadAllBytes(file + ".png"));
				texture.name = Path.GetFileName(path);
				return texture;
			}
			foreach (string ext in new[] { ".xml", ".txt" })
				if (File.Exists(file + ext)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ext) };
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }

		// Nearest hit among enabled colliders of active objects, each an axis-aligned box; a box
		// that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (Collider c in Colliders())
			{
				Vector3 min, max;
				c.Box(out min, out max);
				float near = 0, far = distance;
				if (!Slab(origin.x, direction.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, direction.y, min.y, max.y, ref near, ref far)
					|| !Slab(origin.z, direction.z, min.z, max.z, ref near, ref far) || near <= 0 || near >= hit.distance)
					continue;
				hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		// Gravity and forces change velocity, velocity moves the body, and a falling body stops on
		// the top of a solid collider below it.
		internal static void Step(float dt)
		{
			if (dt <= 0) return;
			foreach (Rigidbody body in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				Vector3 force = body.force;
				body.force = Vector3.zero;
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				body.velocity += force / body.mass * dt;
				Transform t = body.transform;
				Vector3 from = t.position, to = from + body.velocity * dt;
				float bottom = 0;
				BoxCollider own = body.GetComponent<BoxCollider>();
				if (own) { Vector3 min, max; own.Box(out min, out max); bottom = from.y - min.y; }
				if (body.velocity.y < 0)
					foreach (Collider c in Colliders())
					{
						if (c.isTrigger || c.transform.IsUnder(t)) continue;
						Vector3 min, max;
						c.Box(out min, out max);
						if (to.x < min.x || to.x > max.x || to.z < min.z || to.z > max.z) continue;
						if (from.y - bottom >= max.y - 1e-4f && to.y - bottom < max.y)
						{
							to.y = max.y + bottom;
							body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
						}
					}
				t.position = to;
			}
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
		public string error { get; private set; }
		byte[] bytes;
		public string text { get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
		public Texture2D texture { get { return Texture2D.FromBytes(bytes) ?? new Texture2D(8, 8); } }

		// Fetched at once: file:// reads the file, http(s) gets it with a short timeout.
		public WWW(string url)
		{
			// Unlike Unity's WWW, which downloads in the background and is polled or yielded on,
			// this constructor blocks until the fetch ends.
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile) bytes = File.ReadAllBytes(uri.LocalPath);
				else
				{
					HttpResponseMessage response = client.GetAsync(uri).GetAwaiter().GetResult();
					if (response.IsSuccessStatusCode) bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					else error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.Message; }
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string target;
		public AndroidJavaObject(string className, params object[] args) { target = className; }
		void Record(string method, object[] args)
		{
			string call = target + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ")";
			Debug.Log("Android call " + call);
			Engine.AndroidCalls.Add(call);
		}
		/// <summary>
		/// Calls are only logged and recorded here, not passed to Java as Unity does.
		/// </summary>
		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		/// <summary>
		/// Gives a new object named after the field rather than the Java field's value that Unity
		/// reads.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(target + "." + fieldName); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public class Font : Object { }
	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public FontStyle fontStyle;
		public Font font;
		public int fontSize;
	}

	// Immediate-mode GUI: y runs down from the top of the screen; labels draw nothing.
	public static class GUI
	{
		static bool Inside(Rect r) { Vector3 m = Input.mousePosition; return r.Contains(new Vector2(m.x, Screen.height - m.y)); }
		public static void Label(Rect position, string text) { }
		/// <summary>
		/// True on the frame the press begins over the rect, whereas Unity's GUI.Button reports a
		/// click on release.
		/// </summary>
		public static bool Button(Rect position, string text) { return Input.GetMouseButtonDown(0) && Inside(position); }
		public static bool RepeatButton(Rect position, string text) { return Input.GetMouseButton(0) && Inside(position); }
	}
}
