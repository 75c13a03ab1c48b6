// A plain stand-in for the Unity engine, not Unity itself: the maths, time, input, saved values,
// output and the parts (audio, animation, UI, GUI, colliders) that the game's scripts call. Sound,
// animation and drawing are only kept, so that the host can read back what was last played or drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		/// <summary>Degrees, applied about z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			Func<float, float> s = a => (float)Math.Sin (a * Math.PI / 360.0), c = a => (float)Math.Cos (a * Math.PI / 360.0);
			return new Quaternion (0f, s (y), 0f, c (y)) * new Quaternion (s (x), 0f, 0f, c (x)) * new Quaternion (0f, 0f, s (z), c (z));
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}

		public Vector3 eulerAngles {
			get {
				Func<double, float> deg = r => (float)((r * 180.0 / Math.PI + 360.0) % 360.0);
				double sinX = Math.Clamp (-2.0 * (y * z - w * x), -1.0, 1.0);
				return new Vector3 (deg (Math.Asin (sinX)), deg (Math.Atan2 (2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y))),
					deg (Math.Atan2 (2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z))));
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0f) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color yellow { get { return new Color (1f, 0.92f, 0.016f, 1f); } }

		public static Color operator + (Color x, Color y) { return new Color (x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return string.Format (CultureInfo.InvariantCulture, "({0:F0}, {1:F0}, {2:F0}, {3:F0})", x, y, width, height);
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random {
		static readonly System.Random source = new System.Random ();

		/// <summary>The maximum is excluded.</summary>
		public static int Range (int min, int max) {
			return source.Next (min, max);
		}
	}

	/// <summary>Scaled time: the frame step advances it by timeScale / 60 s.</summary>
	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	/// <summary>The screen size, a setting that the host gives.</summary>
	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}

	public enum KeyCode { None, Escape }

	/// <summary>Fed by the host: axes keep their value until changed; a key is down for one frame.</summary>
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName) {
			return axes.TryGetValue (axisName, out float v) ? v : 0f;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}
	}

	/// <summary>Saved values in memory; the host loads them from and saves them to a key/value file.</summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string> (StringComparer.Ordinal);

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values [key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static string GetString (string key, string defaultValue = "") {
			return values.TryGetValue (key, out string v) ? v : defaultValue;
		}

		public static void SetString (string key, string value) {
			values [key] = value;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}

		public static void Load (string path) {
			foreach (string line in File.ReadAllLines (path).Where (l => l.Contains ('='))) {
				values [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
			}
		}

		public static void Save (string path) {
			File.WriteAllLines (path, values.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>Quit and OpenURL are written to the output and kept for the host.</summary>
	public static class Application {
		public static string identifier = "";
		public static bool quitRequested;
		public static string openedURL;

		public static void Quit () {
			quitRequested = true;
			Console.WriteLine ("Application.Quit");
		}

		public static void OpenURL (string url) {
			openedURL = url;
			Console.WriteLine ("OpenURL " + url);
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	public class AnimationClip : Object {
		public float length = 1f;
	}

	public class GUIStyle {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public string lastPlayed;

		public void Play () {
			lastPlayed = clip?.name;
		}

		public void PlayOneShot (AudioClip oneShot) {
			lastPlayed = oneShot?.name;
		}
	}

	/// <summary>A clip plays for its length, by the name it was added under.</summary>
	public class Animation : Component {
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip> ();
		public string lastPlayed;
		float until;

		public bool isPlaying { get { return Time.time < until; } }

		public void AddClip (AnimationClip clip, string newName) {
			clips [newName] = clip;
		}

		public bool Play (string animation) {
			if (!clips.TryGetValue (animation, out AnimationClip clip)) {
				return false;
			}
			lastPlayed = animation;
			until = Time.time + clip.length;
			return true;
		}

		public void Stop () {
			until = 0f;
		}
	}

	public struct Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material material;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool freezeRotation;
	}

	/// <summary>A box of the given size round its object's position; nothing is moved by it.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3 (1f, 1f, 1f);

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position, s = (size + other.size) * 0.5f;
			return Math.Abs (d.x) < s.x && Math.Abs (d.y) < s.y && Math.Abs (d.z) < s.z;
		}
	}

	/// <summary>Keeps what each object drew in the last frame; a Button reports the host's click.</summary>
	public static class GUI {
		internal static GameObject current;
		public static readonly List<(GameObject who, string what)> drawn = new List<(GameObject, string)> ();
		/// <summary>The name of the object whose next Button reports a click.</summary>
		public static string click;

		static void Draw (string what) {
			drawn.Add ((current, what));
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw ("texture " + image?.name + " " + position);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw ("label \"" + text + "\"");
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			Draw ("button \"" + text + "\" " + position);
			if (click == null || click != current?.name) {
				return false;
			}
			click = null;
			return true;
		}

		public static void BeginGroup (Rect position) {
			Draw ("group " + position);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
		public Color color;
	}

	public class Image : Component {
		float fill;

		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp (value, 0f, 1f); }
		}
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>A load happens at the end of the frame, through the builder the host registered.</summary>
	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) {
			Engine.pendingScene = sceneBuildIndex;
		}

		public static void LoadScene (string sceneName) {
			LoadScene (Engine.scenes.FindIndex (s => s.name == sceneName));
		}

		public static AsyncOperation LoadSceneAsync (string sceneName) {
			LoadScene (sceneName);
			return Engine.pendingLoad = new AsyncOperation ();
		}
	}
}
