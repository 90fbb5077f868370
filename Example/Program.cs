// The start: builds the dice scene and plays it, one frame a line of standard input. An optional
// argument names the platform (Android by default).
using System;
using UnityEngine;

static class Program {
	static void Main (string[] args) {
		if (args.Length > 0)
			Application.platform = Enum.Parse<RuntimePlatform> (args [0]);
		Scene scene = new Scene ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null)
			scene.Run (line);
	}
}
