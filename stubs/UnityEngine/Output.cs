// A stand-in for the Unity engine, not the engine: sound, vibration and pictures are printed or
// kept, not played or drawn.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	/// <summary>
	/// A blank placeholder with a name and a size.
	/// </summary>
	public class Texture : Object {
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material {
		readonly Dictionary<string, object> properties = new Dictionary<string, object> ();

		public Texture GetTexture (string propertyName) {
			object value;
			properties.TryGetValue (propertyName, out value);
			return value as Texture;
		}

		public void SetTexture (string propertyName, Texture value) {
			properties [propertyName] = value;
		}

		public Color GetColor (string propertyName) {
			object value;
			properties.TryGetValue (propertyName, out value);
			return value is Color ? (Color)value : new Color (1, 1, 1, 1);
		}

		public void SetColor (string propertyName, Color value) {
			properties [propertyName] = value;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class AudioSource : Behaviour {
		public float volume = 1;

		public void Play () {
			PlayerLoop.Log.WriteLine ("sound: " + name + " at volume " + volume.ToString (CultureInfo.InvariantCulture));
		}
	}

	public class Light : Behaviour {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}
}
