// The host's part for the game's scripts, in place of Unity: registers the scenes, loads scene 0,
// then runs frames and feeds input, one command a line on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	const string prefsFile = "prefs.txt";

	public static void Main () {
		Scenes.Register ();
		if (File.Exists (prefsFile)) {
			PlayerPrefs.Load (prefsFile);
		}
		Engine.Load (0);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			Do (line);
		}
		PlayerPrefs.Save (prefsFile);
	}

	/// <summary>
	/// frames N | click OBJECT METHOD [INT] | gui OBJECT | key NAME | axis NAME VALUE | show
	/// </summary>
	public static void Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w [0].StartsWith ("#")) {
			return;
		}
		try {
			switch (w [0]) {
			case "frames":
				for (int i = int.Parse (w [1]); i > 0 && !Application.quitRequested; i--) {
					Engine.Frame ();
				}
				break;
			case "click":
				Click (w [1], w [2], w.Skip (3).Select (a => (object)int.Parse (a)).ToArray ());
				break;
			case "gui":
				GUI.click = w [1];
				break;
			case "key":
				Input.keysDown.Add (Enum.Parse<KeyCode> (w [1]));
				break;
			case "axis":
				Input.axes [string.Join (" ", w, 1, w.Length - 2)] = float.Parse (w [w.Length - 1], CultureInfo.InvariantCulture);
				break;
			case "show":
				Show ();
				break;
			default:
				Console.WriteLine ("Unknown command: " + line);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("Cannot do \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
	}

	public static GameObject Find (string name) {
		return Engine.Objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
	}

	/// <summary>A UI button press: the public method on the named live object's components.</summary>
	static void Click (string objectName, string method, object[] args) {
		GameObject go = Find (objectName);
		if (go == null) {
			Console.WriteLine ("No live object " + objectName);
			return;
		}
		var handlers = go.GetComponents<MonoBehaviour> ()
			.Select (b => (b, m: b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance)))
			.Where (h => h.m != null && h.m.GetParameters ().Length == args.Length).ToArray ();
		if (handlers.Length == 0) {
			Console.WriteLine ("No method " + method + " on " + objectName);
		}
		foreach (var (b, m) in handlers) {
			m.Invoke (b, args);
		}
	}

	static void Show () {
		foreach (GameObject o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			var parts = new List<string> { o.name + " at " + o.transform.position };
			Vector3 turn = o.transform.eulerAngles;
			if (turn.x != 0f || turn.y != 0f || turn.z != 0f) {
				parts.Add ("turned " + turn);
			}
			Text text = o.GetComponent<Text> ();
			if (text != null) {
				parts.Add ("text \"" + text.text + "\"");
			}
			Image image = o.GetComponent<Image> ();
			if (image != null) {
				parts.Add ("fill " + image.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture));
			}
			TextMesh mesh = o.GetComponent<TextMesh> ();
			if (mesh != null) {
				parts.Add ("text3d \"" + mesh.text + "\"");
			}
			Renderer renderer = o.GetComponent<Renderer> ();
			if (renderer != null) {
				parts.Add ("color " + renderer.material.color);
			}
			Animation anim = o.GetComponent<Animation> ();
			if (anim?.lastPlayed != null) {
				parts.Add ("clip " + anim.lastPlayed + (anim.isPlaying ? " (playing)" : ""));
			}
			AudioSource audio = o.GetComponent<AudioSource> ();
			if (audio?.lastPlayed != null) {
				parts.Add ("sound " + audio.lastPlayed);
			}
			parts.AddRange (GUI.drawn.Where (d => d.who == o).Select (d => "drew " + d.what));
			Console.WriteLine (string.Join (", ", parts));
		}
		Console.WriteLine ("Saved: " + string.Join (" ", PlayerPrefs.values.Select (kv => kv.Key + "=" + kv.Value)));
	}
}
