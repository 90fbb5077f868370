// A stand-in for the Unity engine, not the engine: the host's side of the player loop, one Step a
// frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerLoop {
		/// <summary>
		/// Where print, sounds, vibrations and quitting are written.
		/// </summary>
		public static TextWriter Log = Console.Out;
		internal static readonly List<Component> components = new List<Component> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();

		/// <summary>
		/// Forgets every object and the clock, the input and quitting, for a new scene.
		/// </summary>
		public static void Reset () {
			components.Clear ();
			coroutines.Clear ();
			Time.frameCount = 0;
			Input.EndFrame ();
			Input.acceleration = new Vector3 ();
			Application.quitRequested = false;
		}

		/// <summary>
		/// Awake (and OnEnable) for scripts on active objects that have not woken, Start before a
		/// script's first Update, Update to the scripts live when the pass began in the order they
		/// were added, the coroutines whose wait is over, OnGUI once; then this frame's presses,
		/// clicks and touches are cleared.
		/// </summary>
		public static void Step () {
			Time.frameCount++;
			List<MonoBehaviour> scripts = components.OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour script in scripts)
				script.Wake ();
			List<MonoBehaviour> live = scripts.FindAll (s => s.live);
			foreach (MonoBehaviour script in live)
				if (script.live && !script.started) {
					script.started = true;
					script.Send ("Start");
				}
			foreach (MonoBehaviour script in live)
				if (script.live)
					script.Send ("Update");
			foreach (Coroutine coroutine in coroutines.ToArray ())
				if (Time.time >= coroutine.resumeAt && !coroutine.Advance ())
					coroutines.Remove (coroutine);
			GUI.drawn.Clear ();
			GUILayout.Reset ();
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().Where (s => s.live).ToList ())
				if (script.live)
					script.Send ("OnGUI");
			Input.EndFrame ();
		}
	}
}
