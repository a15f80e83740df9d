// Stand-in for the engine's input, screen and camera (Unity is not on these machines).
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's input: a tap is, for one frame, mouse button 0 down and touch 0 in
	/// phase Began, as on a phone.
	/// </summary>
	public static class Input {
		static bool tapped;

		public static Vector3 mousePosition { get; private set; }

		public static int touchCount {
			get { return tapped ? 1 : 0; }
		}

		/// <summary>
		/// A tap at pixel x, y from the bottom-left, for the next frame.
		/// </summary>
		internal static void Tap (float x, float y) {
			mousePosition = new Vector3 (x, y, 0);
			tapped = true;
		}

		internal static void Clear () {
			tapped = false;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && tapped;
		}

		public static Touch GetTouch (int index) {
			Touch touch = new Touch ();
			touch.phase = TouchPhase.Began;
			return touch;
		}
	}

	/// <summary>
	/// Stand-in for the engine's touch.
	/// </summary>
	public struct Touch {
		public TouchPhase phase;
	}

	/// <summary>
	/// Stand-in for the engine's touch phases.
	/// </summary>
	public enum TouchPhase { Began }

	/// <summary>
	/// Stand-in for the engine's screen: the scripts' base resolution.
	/// </summary>
	public static class Screen {
		public static int width {
			get { return 395; }
		}

		public static int height {
			get { return 674; }
		}
	}

	/// <summary>
	/// Stand-in for the engine's orthographic camera.
	/// </summary>
	public class Camera : Component {
		public float orthographicSize = 5;

		/// <summary>
		/// The first active camera of the scene.
		/// </summary>
		public static Camera main {
			get { return PlayerLoop.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 p = transform.localPosition;
			return new Vector3 (p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z + position.z);
		}
	}
}
