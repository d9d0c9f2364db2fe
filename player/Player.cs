// The start: a console program that does the engine's part. It builds each scene in code (Scenes.cs),
// runs frames at 60 a second and takes typed mouse commands, printing what changed.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public static class Player {
	static int loads;

	public static void Main(string[] args) {
		Start(args.Length > 0 ? args[0] : "promo");
		Console.WriteLine("scene: " + Application.loadedLevelName);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			try {
				Console.Write(Run(line));
			}
			catch (Exception e) {
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	// a fresh run of the engine on the named scene
	public static void Start(string scene) {
		Screen.SetResolution(1280, 720, false, 60);
		Time.timeScale = 1;
		Time.time = 0;
		AudioListener.volume = 1;
		Input.pressed = Input.released = false;
		Application.opened.Clear();
		Engine.sceneBuilder = name => {
			loads++;
			Scenes.Build(name);
		};
		Engine.Load(scene);
		Frames(1);
	}

	public static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame();
			Input.pressed = Input.released = false;
		}
	}

	// runs one typed command and returns what it printed
	public static string Run(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		Dictionary<string, string> before = State();
		int loaded = loads;
		switch (words[0]) {
			case "click":
				Input.mousePosition = Point(words, 1);
				Input.pressed = true;
				Frames(1);
				Input.released = true;
				Frames(2);
				break;
			case "drag":
				Vector3 from = Point(words, 1), to = Point(words, 2);
				Input.mousePosition = from;
				Input.pressed = true;
				Frames(1);
				for (int i = 1; i <= 30; i++) {
					Input.mousePosition = Vector3.Lerp(from, to, i / 30f);
					Frames(1);
				}
				Input.released = true;
				Frames(2);
				break;
			case "wait":
				Frames((int)(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
				break;
			case "show":
				return Show();
			case "prefs":
				return string.Join("", PlayerPrefs.All().Select(p => p.Key + " = " + p.Value + "\n"));
			default:
				return "commands: click NAME | click X Y | drag NAME TO | wait SECONDS | show | prefs | quit\n";
		}
		Dictionary<string, string> after = State();
		if (loads != loaded) return "scene: " + before["scene"] + " -> " + after["scene"] + "\n";
		string changed = "";
		foreach (string key in before.Keys.Union(after.Keys)) {
			string was, now;
			before.TryGetValue(key, out was);
			after.TryGetValue(key, out now);
			if (was != now) changed += key + ": " + (was ?? "-") + " -> " + (now ?? "-") + "\n";
		}
		return changed;
	}

	static Dictionary<string, string> State() {
		Dictionary<string, string> state = new Dictionary<string, string>();
		state["scene"] = Application.loadedLevelName;
		state["time scale"] = Time.timeScale.ToString();
		state["fullscreen"] = Screen.fullScreen.ToString();
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy)) {
			if (go.guiTexture != null && go.guiTexture.enabled && OnScreen(go.guiTexture)) state["shown " + go.name] = "yes";
			if (go.guiText != null) state["text " + go.name] = go.guiText.text;
		}
		foreach (KeyValuePair<string, string> pref in PlayerPrefs.All()) state["pref " + pref.Key] = pref.Value;
		return state;
	}

	static bool OnScreen(GUITexture texture) {
		Rect r = texture.GetScreenRect();
		return texture.color.a > 0 && r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0;
	}

	static string Show() {
		string text = "scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00") + "\n";
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy)) {
			if (go.guiTexture != null)
				text += "texture " + go.name + " " + go.guiTexture.GetScreenRect() + " alpha " + go.guiTexture.color.a.ToString("0.00") + "\n";
			else if (go.guiText != null)
				text += "text " + go.name + " \"" + go.guiText.text + "\"\n";
			else
				text += "object " + go.name + " at " + go.transform.position + " turned " + go.transform.rotation + "\n";
		}
		foreach (KeyValuePair<string, Rect> button in GUI.drawn)
			text += "button " + button.Key + " " + button.Value + "\n";
		return text;
	}

	// "X Y" in pixels from the bottom left, a GUI texture's middle, a GUI button's middle, or an object's screen point
	static Vector3 Point(string[] words, int at) {
		float x, y;
		if (words.Length > at + 1 && float.TryParse(words[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(words[at + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return new Vector3(x, y, 0);
		string name = words[at];
		GameObject go = GameObject.Find(name);
		if (go != null && go.guiTexture != null) {
			Rect r = go.guiTexture.GetScreenRect();
			return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		if (GUI.drawn.ContainsKey(name)) {
			Rect r = GUI.drawn[name];
			return new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0);
		}
		if (go != null && Camera.main != null) {
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			return new Vector3(p.x, p.y, 0);
		}
		throw new ArgumentException("nothing named " + name + " to point at");
	}
}
