using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the menu scene and runs it on typed commands, one a line: click X Y (screen pixels),
/// key Escape, wait SECONDS, air_strike (in GamePlay). After each it prints what the scripts logged
/// and what the last frame drew, and in GamePlay the objects left with their positions.
/// </summary>
public static class Program {

	const float frame_length = 0.02f;

	static void Main () {
		PlayerPrefs.Load ("playerprefs.txt");
		scenes.menu ();
		string line = "wait 0";
		do {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries).Append ("").ToArray ();
			int frames = 1;
			switch (words[0]) {
			case "click": Host.Click (float.Parse (words[1]), float.Parse (words[2])); break;
			case "key": Host.Key (Enum.Parse<KeyCode> (words[1])); break;
			case "wait": frames = Math.Max (1, (int) Math.Round (float.Parse (words[1]) / frame_length)); break;
			case "air_strike": scenes.air_strike (); break;
			}
			for (int i = 0; i < frames && !Host.quit; i++) {
				scenes.frame (frame_length);
			}
			Host.log.ForEach (Console.WriteLine);
			Host.log.Clear ();
			foreach (var d in Host.drawn.Where (d => !d.what.StartsWith ("texture"))) {
				Console.WriteLine ("  " + d.what + " " + d.rect);
			}
			if (scenes.in_gameplay) {
				Host.objects.ForEach (g => Console.WriteLine ("  " + g.name + " " + g.transform.position));
			}
		} while (!Host.quit && (line = Console.ReadLine ()) != null);
	}
}
