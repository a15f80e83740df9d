// Stand-in for the engine's immediate-mode GUI (Unity is not on these machines): draws nothing,
// keeps what was drawn in the frame for the example's show.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's GUI: a button is pressed when the frame's tap falls in its rect.
	/// </summary>
	public static class GUI {
		internal static List<string> drawn = new List<string> ();

		public static void Label (Rect position, string text, GUIStyle style) {
			drawn.Add ("Label " + position + " \"" + text + "\" " + style.normal.textColor);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			drawn.Add ("Button " + position + " \"" + text + "\"");
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	/// <summary>
	/// Stand-in for the engine's GUI style.
	/// </summary>
	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
	}

	/// <summary>
	/// Stand-in for the engine's GUI style state.
	/// </summary>
	public class GUIStyleState {
		public Color textColor;
	}
}
