// The start: a console host that builds the game's scenes and runs their frames, one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

static class Program {

	const string Usage = "commands: wait S | click NAME | tap X Y [S] | key NAME | axis NAME V | slider NAME V | aim NAME | where NAME | load SCENE | show [WORD] | prefs | quit";

	// What the engine and the service stand-ins record, each printed after the command it came in, behind its word.
	static List<string>[] outs = { Engine.Records, AdsManager.shown, HeyzapAds.shown, InappPurchases.requested, SocialNetworks.shared };
	static string[] says = { "", "ad: ", "heyzap ad: ", "purchase ", "shared: " };

	// Arguments: [prefs file] [--new]; the file may also come from SNIPER_PREFS. --new starts with empty prefs.
	static int Main (string[] args) {
		string prefs = Environment.GetEnvironmentVariable ("SNIPER_PREFS");
		bool fresh = false;
		foreach (string a in args) {
			if (a == "--new") {
				fresh = true;
			} else {
				prefs = a;
			}
		}
		if (string.IsNullOrEmpty (prefs)) {
			prefs = Path.Combine (Path.GetTempPath (), "sniper-play-prefs.txt");
		}
		if (fresh && File.Exists (prefs)) {
			File.Delete (prefs);
		}
		Engine.Reset ();
		Engine.LogToConsole = true;
		PlayerPrefs.path = prefs;
		Console.Error.WriteLine ("prefs file: " + prefs);
		Console.Error.WriteLine (Usage);
		Scenes.Register ();
		Engine.Load ("Splash");

		string line;
		while (!Application.isQuitting && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#")) {
				continue;
			}
			Console.WriteLine ("> " + line);
			string scene = Application.loadedLevelName;
			int[] seen = Array.ConvertAll (outs, o => o.Count);
			try {
				if (!Run (line)) {
					break;
				}
				// A scene that the command switched to wakes and starts before the next command.
				if (Application.loadedLevelName != scene) {
					Engine.Step ();
				}
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("? " + Usage);
			}
			// Sounds and blits stay out; billing always answers unpaid.
			for (int k = 0; k < outs.Length; k++) {
				foreach (string r in outs[k].GetRange (seen[k], outs[k].Count - seen[k])) {
					if (!r.StartsWith ("Sound ") && !r.StartsWith ("Blit")) {
						Console.WriteLine ("-> " + says[k] + r + (outs[k] == InappPurchases.requested ? ": not paid" : ""));
					}
				}
			}
		}
		if (Application.isQuitting) {
			Console.WriteLine ("the game quit");
		}
		PlayerPrefs.Save ();
		if (Engine.Errors.Count > 0) {
			Console.Error.WriteLine (Engine.Errors.Count + " script error(s), see above");
		}
		return 0;
	}

	// Runs one command; false ends the session.
	static bool Run (string line) {
		int space = line.IndexOf (' ');
		string cmd = space < 0 ? line : line.Substring (0, space);
		string rest = space < 0 ? "" : line.Substring (space + 1).Trim ();
		string[] words = rest.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (cmd) {
		case "wait":
			Engine.Run (Number (words[0]));
			break;
		case "click":
			GameObject target = Find (rest);
			if (target != null && !Engine.Click (target)) {
				Console.WriteLine (rest + " does not respond (not interactable)");
			}
			break;
		case "tap":
			// A touch begins in the next frame and ends in the one after; with S it stays still S seconds before it ends.
			float x = Number (words[0]), y = Number (words[1]);
			if (words.Length > 2) {
				int frames = (int)Math.Round (Number (words[2]) / Engine.StepSeconds);
				for (int f = 0; f <= frames + 1; f++) {
					Engine.Touch (x, y, f == 0 ? TouchPhase.Began : f <= frames ? TouchPhase.Stationary : TouchPhase.Ended, 0);
					Engine.Step ();
				}
			} else {
				Engine.Tap (x, y);
				Engine.Step (2);
			}
			break;
		case "key":
			Engine.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), rest, true));
			Engine.Step (2);
			break;
		case "axis":
			// Kept until set again. The jet reads the axes off a phone only, so from here on the host plays as the editor.
			Engine.SetAxis (words[0], Number (words[1]));
			Application.platform = RuntimePlatform.WindowsEditor;
			break;
		case "slider":
			int cut = rest.LastIndexOf (' ');
			GameObject s = Find (rest.Substring (0, cut));
			if (s != null && s.GetComponent<Slider> () != null) {
				s.GetComponent<Slider> ().value = Number (rest.Substring (cut + 1));
			} else if (s != null) {
				Console.WriteLine (s.name + " is no slider");
			}
			break;
		case "aim":
			GameObject mark = Find (rest);
			if (mark != null && Camera.main != null) {
				Camera.main.transform.LookAt (mark.transform.position);
			} else if (mark != null) {
				Console.WriteLine ("no main camera in this scene");
			}
			break;
		case "where":
			GameObject w = Find (rest);
			if (w != null) {
				Console.WriteLine (rest + " at " + w.transform.position);
			}
			break;
		case "load":
			if (Engine.HasScene (rest)) {
				Engine.Load (rest);
			} else {
				Console.WriteLine ("no scene " + rest);
			}
			break;
		case "show":
			Show (rest);
			break;
		case "prefs":
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.All ()) {
				Console.WriteLine (kv.Key + " = " + kv.Value);
			}
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine ("? " + Usage);
			break;
		}
		return true;
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// An active object by name or path (Parent/Child).
	static GameObject Find (string name) {
		GameObject go = GameObject.Find (name);
		if (go == null) {
			Console.WriteLine (Engine.FindAny (name) != null ? name + " is hidden" : "no object " + name);
		}
		return go;
	}

	// The scene, its active root objects, and the texts, sliders, images and buttons that show;
	// with a word, only the names and lines that contain it.
	static void Show (string word) {
		Console.WriteLine ("scene " + Application.loadedLevelName + "  time " + Time.time.ToString ("0.0", CultureInfo.InvariantCulture) + "s" + (Time.timeScale == 0 ? " (paused)" : ""));
		List<string> roots = new List<string> (), buttons = new List<string> (), lines = new List<string> ();
		foreach (GameObject go in Engine.SceneObjects ()) {
			if (!go.activeInHierarchy) {
				continue;
			}
			if (go.transform.parent == null) {
				roots.Add (go.name);
			}
			Text t = go.GetComponent<Text> ();
			if (t != null && t.enabled && t.text != "") {
				lines.Add (go.name + ": \"" + t.text + "\"");
			}
			Slider s = go.GetComponent<Slider> ();
			if (s != null) {
				lines.Add (go.name + ": slider " + Fmt (s.value));
			}
			Image i = go.GetComponent<Image> ();
			if (i != null && i.enabled) {
				lines.Add (go.name + ": fill " + Fmt (i.fillAmount) + (i.sprite != null ? " sprite " + i.sprite.name : ""));
			}
			Button b = go.GetComponent<Button> ();
			if (b != null) {
				buttons.Add (go.name + (b.interactable ? "" : " (not interactable)"));
			} else if (go.GetComponent<GObuttons> () != null || go.GetComponent<GObuttons_jet> () != null) {
				buttons.Add (go.name);
			}
		}
		if (word == "") {
			Console.WriteLine ("objects: " + Group (roots));
			Console.WriteLine ("buttons: " + string.Join (", ", buttons));
		} else {
			roots.RemoveAll (x => x.IndexOf (word, StringComparison.OrdinalIgnoreCase) < 0);
			if (roots.Count > 0) {
				Console.WriteLine ("objects: " + Group (roots));
			}
			buttons.RemoveAll (x => x.IndexOf (word, StringComparison.OrdinalIgnoreCase) < 0);
			lines.RemoveAll (x => x.IndexOf (word, StringComparison.OrdinalIgnoreCase) < 0);
			if (buttons.Count > 0) {
				Console.WriteLine ("buttons: " + string.Join (", ", buttons));
			}
		}
		foreach (string l in lines) {
			Console.WriteLine ("  " + l);
		}
	}

	static string Fmt (float v) {
		return v.ToString ("0.##", CultureInfo.InvariantCulture);
	}

	// Names in order, repeats counted: "MuzzleFlash x3".
	static string Group (List<string> names) {
		List<string> order = new List<string> ();
		Dictionary<string, int> count = new Dictionary<string, int> ();
		foreach (string n in names) {
			if (!count.ContainsKey (n)) {
				order.Add (n);
				count[n] = 0;
			}
			count[n]++;
		}
		return string.Join (", ", order.ConvertAll (n => count[n] > 1 ? n + " x" + count[n] : n));
	}
}
