using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the input, the screen and PlayerPrefs in static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world: Android, a 640x960 screen, its own PlayerPrefs file and a
/// log of what was printed.
/// </summary>
public abstract class Fresh : IDisposable {
	protected readonly StringWriter log = new StringWriter ();

	protected Fresh () {
		PlayerLoop.Reset ();
		PlayerLoop.Log = log;
		Application.platform = RuntimePlatform.Android;
		Screen.width = 640;
		Screen.height = 960;
		PlayerPrefs.path = Path.GetTempFileName ();
	}

	public void Dispose () {
		File.Delete (PlayerPrefs.path);
	}

	protected static void Steps (int frames) {
		for (int i = 0; i < frames; i++)
			PlayerLoop.Step ();
	}

	protected static T Make<T> (string name, float x = 0, float y = 0, float z = 0) where T : Component, new() {
		GameObject made = new GameObject (name);
		made.transform.position = new Vector3 (x, y, z);
		return made.AddComponent<T> ();
	}

	protected int Count (string line) {
		return log.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	}
}

/// <summary>
/// Plays the example's scene with its own commands.
/// </summary>
public abstract class SceneTest : Fresh {
	protected Scene scene;

	/// <summary>
	/// Starts the scene and waits out the roll input's first debounce.
	/// </summary>
	protected void Start (RuntimePlatform platform = RuntimePlatform.Android) {
		Application.platform = platform;
		scene = new Scene ();
		scene.Run ("wait 12");
	}

	protected void Run (params string[] lines) {
		foreach (string line in lines)
			scene.Run (line);
	}

	/// <summary>
	/// One line of the show command, after its label.
	/// </summary>
	protected string Show (string item) {
		scene.Run ("show");
		return log.ToString ().Split ('\n').Last (l => l.StartsWith (item + ": ")).Substring (item.Length + 2).TrimEnd ();
	}

	/// <summary>
	/// Lands the dice on the faces and plays until the result is judged.
	/// </summary>
	protected void Roll (string faces, string input = "key Space") {
		Run ("faces " + faces, input);
		for (int i = 0; i < 60 && !scene.judge.judgeEnd; i++)
			Run ("wait");
	}
}
