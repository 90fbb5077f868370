// A stand-in for the Unity engine, not the engine: the immediate GUI records what it draws and
// answers a button when this frame's click falls inside it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { StretchToFill }

	public class GUISkin : Object {
	}

	public class GUIStyle {
		public RectOffset padding = new RectOffset ();
	}

	/// <summary>
	/// GUI y runs down from the top of the screen; the mouse's y runs up from the bottom.
	/// </summary>
	public static class GUI {
		public static GUISkin skin;
		/// <summary>
		/// What the last frame drew, a line a control, for the host.
		/// </summary>
		public static readonly List<string> drawn = new List<string> ();

		internal static bool Draw (string control, Rect position, object content) {
			Object named = content as Object;
			drawn.Add (control + " " + position + " " + (named != null ? named.name : "\"" + content + "\""));
			Vector3 mouse = Input.mousePosition;
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (mouse.x, Screen.height - mouse.y));
		}

		public static void Label (Rect position, string text) {
			Draw ("Label", position, text);
		}

		public static void Label (Rect position, Texture image) {
			Draw ("Label", position, image);
		}

		public static void Box (Rect position, string text) {
			Draw ("Box", position, text);
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw ("DrawTexture", position, image);
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) {
			Draw ("DrawTexture", position, image);
		}

		public static bool Button (Rect position, string text) {
			return Draw ("Button", position, text);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Draw ("Button", position, text);
		}

		public static bool Button (Rect position, Texture image) {
			return Draw ("Button", position, image);
		}

		public static bool Button (Rect position, Texture image, GUIStyle style) {
			return Draw ("Button", position, image);
		}
	}

	/// <summary>
	/// A plain flow layout: horizontal groups run left to right, the rest top to bottom; a control
	/// is as big as its texture or one line of text, and flexible space takes no room.
	/// </summary>
	public static class GUILayout {
		class Group {
			public float x, y, width, height;
			public bool horizontal;
		}

		static readonly Stack<Group> groups = new Stack<Group> ();

		internal static void Reset () {
			groups.Clear ();
			groups.Push (new Group ());
		}

		static Rect Place (float width, float height) {
			Group g = groups.Peek ();
			Rect place = g.horizontal ? new Rect (g.x + g.width, g.y, width, height) : new Rect (g.x, g.y + g.height, width, height);
			if (g.horizontal) {
				g.width += width;
				g.height = Math.Max (g.height, height);
			} else {
				g.height += height;
				g.width = Math.Max (g.width, width);
			}
			return place;
		}

		static void Begin (bool horizontal) {
			Group g = groups.Peek ();
			groups.Push (new Group { x = g.horizontal ? g.x + g.width : g.x, y = g.horizontal ? g.y : g.y + g.height, horizontal = horizontal });
		}

		static void End () {
			Group g = groups.Pop ();
			Place (g.width, g.height);
		}

		public static void BeginArea (Rect screenRect) {
			groups.Push (new Group { x = screenRect.x, y = screenRect.y });
		}

		public static void EndArea () {
			groups.Pop ();
		}

		public static void BeginVertical (string style) {
			Begin (false);
		}

		public static void EndVertical () {
			End ();
		}

		public static void BeginHorizontal () {
			Begin (true);
		}

		public static void EndHorizontal () {
			End ();
		}

		public static void FlexibleSpace () {
		}

		public static void Label (string text) {
			GUI.Draw ("Label", Place (text.Length * 8, 20), text);
		}

		public static void Label (Texture image) {
			GUI.Draw ("Label", Place (image.width, image.height), image);
		}

		public static bool Button (Texture image, GUIStyle style) {
			return GUI.Draw ("Button", Place (image.width, image.height), image);
		}
	}
}
