// A stand-in for the Unity engine, not the engine: the value types the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator / (Vector3 a, float d) {
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		public override string ToString () {
			return FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color (Vector4 v) {
			return new Color (v.x, v.y, v.z, v.w);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return FormattableString.Invariant ($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})");
		}
	}

	/// <summary>
	/// A stand-in that keeps the Euler angles a rotation stands for.
	/// </summary>
	public struct Quaternion {
		/// <summary>
		/// Unlike Unity, whose Quaternion stores x, y, z and w and works out eulerAngles from them,
		/// this stub keeps the Euler angles as a plain field, so angles are read back exactly as
		/// assigned and are not wrapped into 0 to 360.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () {
			return FormattableString.Invariant ($"(x:{x:0.##}, y:{y:0.##}, width:{width:0.##}, height:{height:0.##})");
		}
	}

	public class RectOffset {
		public int left;
	}

	public static class Mathf {
		public static float Max (float a, float b) {
			return Math.Max (a, b);
		}

		public static float Min (float a, float b) {
			return Math.Min (a, b);
		}
	}
}
