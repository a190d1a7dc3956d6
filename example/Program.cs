using System;
using UnityEngine;

// The start: builds the menu scene, runs it on one command a line from standard input and quits at
// the end of the input, as Application.Quit does.
public static class Program {
	public static void Main () {
		MenuScene scene = new MenuScene ();
		FrameLoop.Run (0.2f);
		Console.WriteLine (scene.Screen ());
		string line;
		while (!FrameLoop.stopped && (line = Console.ReadLine ()) != null) {
			if (line.Trim () == string.Empty) {
				continue;
			}
			Console.WriteLine ("> " + line);
			try {
				scene.Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
			Console.WriteLine (scene.Screen ());
		}
		Application.Quit ();
	}
}
