using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds level "menu", then reads commands until quit or the end of input,
/// printing, with the game clock, each thing a player would see or hear.
/// </summary>
public static class Session {
	public static void Main() {
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "settings.txt");
		Start("menu", Console.Out);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line, Console.Out);
	}

	public static void Start(string level, TextWriter output) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Levels.Register();
		Engine.Reset();
		Application.platform = RuntimePlatform.Android;
		Engine.LoadLevel(level);
		Flush(output);
	}

	/// <summary>One command: wait S, key NAME, hold NAME S, tap X Y, press NAME, show NAME.</summary>
	public static void Run(string command, TextWriter output) {
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		var rest = string.Join(" ", words.Skip(1));
		switch (words[0]) {
			case "wait": Frames(Seconds(words[1]), output); break;
			case "key": Engine.Hold(words[1], 1); Frames(1, output); break;
			case "hold": Engine.Hold(words[1], Seconds(words[2])); Frames(Seconds(words[2]), output); break;
			case "tap": Engine.Tap(float.Parse(words[1]), float.Parse(words[2])); Frames(1, output); break;
			case "press": if (!Engine.Press(rest)) output.WriteLine("no script here has " + rest); Flush(output); break;
			case "show": output.WriteLine(Engine.Show(rest)); break;
			default: output.WriteLine("unknown command: " + command); break;
		}
	}

	static int Seconds(string s) { return Math.Max(1, (int) Math.Round(float.Parse(s) / Engine.FrameTime)); }

	static void Frames(int count, TextWriter output) {
		for (int i = 0; i < count && !Engine.quit; i++) {
			Engine.Step();
			Flush(output);
		}
	}

	static void Flush(TextWriter output) {
		foreach (var line in Engine.Lines) output.WriteLine("[{0,7:0.00}] {1}", Engine.Clock, line);
		Engine.Lines.Clear();
	}
}
