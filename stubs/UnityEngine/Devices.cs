// A stand-in for the Unity engine, not the engine: the devices, which the host sets, the clock and
// PlayerPrefs, kept in a plain text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { Space, Escape, Menu, LeftShift, RightShift, LeftControl, RightControl, A }

	public enum TouchPhase { Began }

	public enum RuntimePlatform { IPhonePlayer, Android }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// Presses, clicks and touches last one frame; the tilt stays until the host changes it.
	/// </summary>
	public static class Input {
		static readonly List<KeyCode> keys = new List<KeyCode> ();
		static readonly List<Touch> touches = new List<Touch> ();
		static bool mouseDown;

		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetKeyDown (string name) {
			return keys.Contains (Enum.Parse<KeyCode> (name, true));
		}

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}

		public static void Press (KeyCode key) {
			keys.Add (key);
		}

		/// <summary>
		/// A press of the left button at a screen point, y up from the bottom.
		/// </summary>
		public static void Click (float x, float y) {
			mousePosition = new Vector3 (x, y, 0);
			mouseDown = true;
		}

		public static void BeginTouch (float x, float y) {
			touches.Add (new Touch { position = new Vector2 (x, y), phase = TouchPhase.Began });
		}

		internal static void EndFrame () {
			keys.Clear ();
			touches.Clear ();
			mouseDown = false;
		}
	}

	public static class Screen {
		public static int width = 640;
		public static int height = 960;
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>
		/// Set by Quit; the host ends after the frame.
		/// </summary>
		public static bool quitRequested;

		public static void Quit () {
			quitRequested = true;
			PlayerLoop.Log.WriteLine ("Application.Quit");
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			PlayerLoop.Log.WriteLine ("Handheld.Vibrate");
		}
	}

	/// <summary>
	/// Every frame lasts 1/60 s.
	/// </summary>
	public static class Time {
		internal static int frameCount;

		public static float time { get { return frameCount / 60f; } }
		public static float deltaTime { get { return 1 / 60f; } }
	}

	/// <summary>
	/// Kept as key=value lines in the file at path, read when the path changes and written on
	/// every change.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";
		static string loadedPath;
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static bool HasKey (string key) {
			return Load ().ContainsKey (key);
		}

		public static int GetInt (string key) {
			int value;
			Load ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Load () [key] = value;
			File.WriteAllLines (path, values.Select (pair => pair.Key + "=" + pair.Value));
		}

		static Dictionary<string, int> Load () {
			if (loadedPath != path) {
				loadedPath = path;
				values.Clear ();
				if (File.Exists (path))
					foreach (string[] pair in File.ReadAllLines (path).Select (line => line.Split ('=')))
						values [pair [0]] = int.Parse (pair [1]);
			}
			return values;
		}
	}
}
