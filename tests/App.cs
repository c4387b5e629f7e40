using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The example's player on a save folder of its own, with what it writes kept for the test.
/// </summary>
class App {
	readonly StringWriter output = new StringWriter ();
	public readonly string folder;
	public Player player;

	public App (string folder = null) {
		this.folder = folder ?? Directory.CreateTempSubdirectory ("chords").FullName;
		start ();
	}

	// The app started anew on the same folder.
	public void start () {
		Engine.clearScene ();
		Time.timeScale = 1f;
		Application.platform = RuntimePlatform.Android;
		Console.SetOut (output);
		player = new Player (folder);
	}

	public Manager manager { get { return Manager.theManager; } }
	public Scene scene { get { return player.scene; } }
	public string saveFile { get { return Path.Combine (folder, "savedGames.mi"); } }

	public string run (params string[] lines) {
		int from = output.GetStringBuilder ().Length;
		foreach (string line in lines) {
			player.run (line);
		}
		return output.ToString ().Substring (from);
	}

	// The lines of show that start with the prefix.
	public string[] shown (string prefix) {
		return run ("show").Split ('\n').Select (line => line.TrimEnd ()).Where (line => line.StartsWith (prefix)).ToArray ();
	}

	// Each sound as "seconds clip", the seconds counted from the first sound.
	public static List<string> sounds (string written) {
		List<string[]> lines = written.Split ('\n').Select (line => line.Trim ().Split (' ')).Where (words => words.Length == 3 && words [1] == "sound").ToList ();
		return lines.Select (words => Math.Round (float.Parse (words [0], CultureInfo.InvariantCulture) - float.Parse (lines [0] [0], CultureInfo.InvariantCulture), 1).ToString (CultureInfo.InvariantCulture) + " " + words [2]).ToList ();
	}
}
