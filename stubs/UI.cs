// Stand-in for the Unity engine (not Unity's code): the UI components the scripts use. Nothing is drawn.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
	}
}
