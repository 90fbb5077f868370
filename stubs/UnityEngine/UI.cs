// A stand-in for Unity's UI package, not the package: the controls hold their values; the host
// does the pressing.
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
