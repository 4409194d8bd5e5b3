using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: loads a level, then runs the commands typed on standard input, one a line.
/// </summary>
public static class Program {
	/// <summary>The fixed length of a frame, in seconds.</summary>
	public const float Step = 0.02f;

	public static void Main(string[] args) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (!Load(args.Length > 0 ? args[0] : "0")) {
			Console.Error.WriteLine("usage: play [" + string.Join("|", Levels.names) + "]");
			Environment.Exit(2);
		}
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line.Trim());
		if (Engine.quit)
			Console.WriteLine("quit");
	}

	/// <summary>Registers the levels and loads the one of that name.</summary>
	public static bool Load(string name) {
		int level = Array.IndexOf(Levels.names, name);
		if (level < 0)
			return false;
		Levels.Register();
		Application.LoadLevel(level);
		// The level is built at the end of the first frame and starts in the second.
		Engine.Frame(Step);
		Engine.Frame(Step);
		return true;
	}

	public static void Run(string line) {
		string[] words = line.Split(' ');
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0]) {
		case "wait":
			for (float t = float.Parse(rest); t > 0 && !Engine.quit; t -= Step)
				Engine.Frame(Step);
			return;
		case "show":
			Show();
			return;
		case "":
			return;
		case "click":
			Engine.Click(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "press":
			Engine.press = rest;
			break;
		case "type":
			Engine.type = rest;
			break;
		default:
			Console.WriteLine("commands: wait SECONDS, click X Y, press LABEL, type TEXT, show");
			return;
		}
		// Input is handled in one frame, and what it changed is drawn in the next.
		Engine.Frame(Step);
		Engine.Frame(Step);
	}

	/// <summary>The level, each live object with its screen position in the camera that sees it, the GUI, and the sounds started since the last show.</summary>
	static void Show() {
		Console.WriteLine("level " + Levels.names[Application.loadedLevel]);
		List<Camera> cameras = Engine.Live().FindAll(c => c.camera != null).ConvertAll(c => c.camera);
		foreach (GameObject o in Engine.Live()) {
			string line = o.name + " [" + o.tag + "]";
			Camera seen = cameras.Find(c => {
				Vector3 v = c.WorldToViewportPoint(o.transform.position);
				return v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
			});
			if (seen != null) {
				Vector3 s = seen.WorldToScreenPoint(o.transform.position);
				line += " at " + Mathf.RoundToInt(s.x) + " " + Mathf.RoundToInt(s.y) + " in " + seen.name;
			}
			fgSpriteMesh sprite = o.GetComponent<fgSpriteMesh>();
			if (sprite is fgSpriteTextMesh)
				line += " \"" + ((fgSpriteTextMesh)sprite).Text + "\"";
			else if (sprite != null)
				line += " sprite " + sprite.Sprite;
			Console.WriteLine(line);
		}
		foreach (string g in Engine.gui)
			Console.WriteLine("gui " + g);
		foreach (string s in Engine.sounds)
			Console.WriteLine("sound " + s);
		Engine.sounds.Clear();
	}
}
