// Stand-in for the Unity engine, which cannot run here: only the members that src/ and the example
// call, behaving as Unity's do where the scripts rely on it. Host is the editor's side: the example
// runs frames through it and queues clicks and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Advertisements { }

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;
		// As in Unity, a destroyed object tests false and compares equal to null.
		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => ReferenceEquals (a ? a : null, b ? b : null);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static void Destroy (Object obj, float t = 0) => Host.destroys.Add ((Host.time + t, obj));
		public static T FindObjectOfType<T> () where T : Object => Host.objects.SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			Host.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			// Unity's serializer gives a scene object's null GUIStyle fields a style before Awake.
			foreach (var f in typeof (T).GetFields ().Where (f => f.FieldType == typeof (GUIStyle) && f.GetValue (c) == null))
				f.SetValue (c, new GUIStyle { name = f.Name });
			Host.call (c, "Awake");
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string method, object value = null) {
			if (components.OfType<MonoBehaviour> ().ToList ().Count (b => Host.call (b, method, value)) == 0)
				Debug.Log ("SendMessage " + method + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag (string tag) => Host.objects.FirstOrDefault (g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.objects.Where (g => g.tag == tag).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public void SendMessage (string method) => gameObject.SendMessage (method);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke (string method, float t) => Host.invokes.Add ((Host.time + t, this, method));
		public void StartCoroutine (IEnumerator routine) => Host.step (this, routine);
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public bool mute;
		public void PlayOneShot (AudioClip clip) {
			if (!mute) Debug.Log ("PlayOneShot " + clip.name);
		}
	}

	public class Texture2D : Object { }
	public class AsyncOperation { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float max_delta) {
			float dx = to.x - from.x, dy = to.y - from.y, dz = to.z - from.z;
			float d = (float) Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (d <= max_delta || d == 0) return to;
			return new Vector3 (from.x + dx / d * max_delta, from.y + dy / d * max_delta, from.z + dz / d * max_delta);
		}
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
	}

	// Holds translation and scale only: the scripts' GUI matrices never rotate.
	public struct Matrix4x4 {
		internal Vector3 t, s;
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 scale) => new Matrix4x4 { t = pos, s = scale };
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () => $"({x}, {y}, {width}, {height})";
	}

	public class GUIStyleState { }

	public class GUIStyle {
		public string name;
		public GUIStyleState normal = new (), active = new (), focused = new ();
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public static class GUI {
		public static Matrix4x4 matrix;

		static Rect to_screen (Rect r) => new Rect (r.x * matrix.s.x + matrix.t.x, r.y * matrix.s.y + matrix.t.y, r.width * matrix.s.x, r.height * matrix.s.y);

		// True for the frame's click when it falls inside; the first such button uses the click up.
		public static bool Button (Rect position, string text, GUIStyle style) {
			var r = to_screen (position);
			Host.drawn.Add (("button " + style.name, r));
			if (Host.click is not var (x, y) || x < r.x || y < r.y || x >= r.x + r.width || y >= r.y + r.height) return false;
			Host.click = null;
			return true;
		}

		public static void Label (Rect position, string text, GUIStyle style) => Host.drawn.Add (("label " + text, to_screen (position)));
		public static void DrawTexture (Rect position, Texture2D image) => Host.drawn.Add (("texture " + image?.name, to_screen (position)));
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyUp (KeyCode key) => Host.key == key;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs = new ();
		static string file;

		public static bool HasKey (string key) => prefs.ContainsKey (key);
		public static int GetInt (string key) => prefs.TryGetValue (key, out var v) ? int.Parse (v) : 0;
		public static string GetString (string key) => prefs.GetValueOrDefault (key, "");
		public static void SetInt (string key, int value) => SetString (key, value.ToString ());

		public static void SetString (string key, string value) {
			prefs[key] = value;
			if (file != null) File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + p.Value));
		}

		// Host: keeps the preferences in this file across launches, as a device does; null keeps them
		// in memory only, starting empty.
		public static void Load (string path) {
			file = path;
			prefs = path != null && File.Exists (path) ? File.ReadLines (path).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new ();
		}
	}

	public static class Screen {
		public static int width = 1280, height = 800, sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);
		public static void Quit () => Host.quit = true;
		public static AsyncOperation LoadLevelAsync (string name) {
			Host.scene_asked = name;
			return new AsyncOperation ();
		}
	}

	public static class Debug {
		public static void Log (object message) => Host.log.Add (message.ToString ());
	}

	/// <summary>
	/// The editor's side of the engine: the scene's objects, what the scripts logged and what the
	/// last frame drew, and the calls that run a frame and queue a click or a key for it.
	/// </summary>
	public static class Host {
		public static List<GameObject> objects = new ();
		public static List<string> log = new ();
		public static List<(string what, Rect rect)> drawn = new ();
		public static string scene_asked;
		public static bool quit;
		internal static double time;
		internal static int frame;
		internal static (float x, float y)? click;
		internal static KeyCode? key;
		internal static List<(double due, Object obj)> destroys = new ();
		internal static List<(double due, MonoBehaviour owner, string method)> invokes = new ();
		internal static List<(double due, int frame, MonoBehaviour owner, IEnumerator routine)> routines = new ();

		public static void Click (float x, float y) => click = (x, y);
		public static void Key (KeyCode k) => key = k;

		// Unloads the scene: every object is destroyed at once.
		public static void Reset () {
			objects.ToList ().ForEach (kill);
			scene_asked = null;
			quit = false;
		}

		public static void Frame (float dt) {
			Time.deltaTime = dt;
			time += dt;
			frame++;
			drawn.Clear ();
			bool due (double t) => t <= time + 1e-6;
			var live = objects.ToList ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var b in live.Where (b => !b.started)) {
				b.started = true;
				if (b) call (b, "Start");
			}
			foreach (var b in live.Where (b => b)) call (b, "Update");
			foreach (var i in invokes.Where (i => due (i.due)).ToList ()) {
				invokes.Remove (i);
				if (i.owner) call (i.owner, i.method);
			}
			foreach (var r in routines.Where (r => r.frame < frame && due (r.due)).ToList ()) {
				routines.Remove (r);
				if (r.owner) step (r.owner, r.routine);
			}
			foreach (var b in live.Where (b => b)) {
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
				call (b, "OnGUI");
			}
			foreach (var d in destroys.Where (d => due (d.due)).ToList ()) {
				destroys.Remove (d);
				kill (d.obj);
			}
			click = null;
			key = null;
		}

		// Runs a coroutine to its next yield; WaitForSeconds resumes after game time, else next frame.
		internal static void step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) routines.Add ((routine.Current is WaitForSeconds w ? time + w.seconds : time, frame, owner, routine));
		}

		// Calls a lifecycle method or message by name, public or not, as Unity does; false if none.
		internal static bool call (object target, string method, object value = null) {
			var m = target.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
			return m != null;
		}

		static void kill (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject g) {
				objects.Remove (g);
				g.components.ForEach (c => c.destroyed = true);
			}
		}
	}
}
