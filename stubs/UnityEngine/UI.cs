// A stand-in for the Unity engine, not the engine: Unity's UI package, whose controls hold their values;
// the host does the pressing.
namespace UnityEngine.UI {
	public class Slider : MonoBehaviour {
		public float value;
	}

	public class Button : MonoBehaviour {
		public ColorBlock colors;
	}

	public struct ColorBlock {
		public Color normalColor;
		public Color highlightedColor;
	}
}
