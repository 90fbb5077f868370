// A stand-in for the Unity engine, not the engine: the UnityScript and Boo runtime that Unity once shipped.
namespace UnityScript.Lang {
	public class Array {
		readonly object[] items;

		public Array (int length) {
			items = new object[length];
		}

		public object this [int index] {
			get { return items [index]; }
			set { items [index] = value; }
		}
	}
}

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static float UnboxSingle (object value) {
			return System.Convert.ToSingle (value);
		}
	}
}
