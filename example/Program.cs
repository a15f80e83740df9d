using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the host's part: lays out the scenes Live2DMain and Menu with blank placeholders, and turns
/// typed commands into frames, taps and drags.
/// </summary>
public static class Program {

	static bool oldMenu;
	static GameObject pointer;

	public static void Main (string[] args) {
		Start (args);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("commands: wait N, tap X Y, drag X Y, release, show");
			}
		}
	}

	/// <summary>
	/// Registers the placeholders and loads the first scene: Live2DMain, or the one named; the menu
	/// is laid out with _UIMenu when --old-menu is given.
	/// </summary>
	public static void Start (string[] args) {
		string scene = "Live2DMain";
		oldMenu = false;
		foreach (string arg in args) {
			if (arg == "--old-menu") {
				oldMenu = true;
			} else {
				scene = arg;
			}
		}
		for (int i = 1; i <= 3; i++) {
			Resources.Add (new GameObject ("Live2DModel" + i));
		}
		for (int i = 1; i <= 10; i++) {
			Resources.Add (new AudioClip ("se" + i.ToString ("00")));
		}
		PlayerLoop.build = Build;
		PlayerLoop.Load (scene);
	}

	/// <summary>
	/// One typed command; pixels are given from the top-left, as GUI rects are.
	/// </summary>
	public static void Run (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			return;
		}
		switch (word[0]) {
		case "wait":
			for (int i = int.Parse (word[1]); i > 0; i--) {
				PlayerLoop.Frame ();
			}
			break;
		case "tap":
			Input.Tap (float.Parse (word[1]), Screen.height - float.Parse (word[2]));
			PlayerLoop.Frame ();
			break;
		case "drag":
			if (pointer) {
				pointer.transform.localPosition = (Vector2)Camera.main.ScreenToWorldPoint (new Vector3 (float.Parse (word[1]), Screen.height - float.Parse (word[2]), 0));
				pointer.SetActive (true);
			}
			PlayerLoop.Frame ();
			break;
		case "release":
			if (pointer) {
				pointer.SetActive (false);
			}
			PlayerLoop.Frame ();
			break;
		case "show":
			Show ();
			break;
		default:
			throw new FormatException ();
		}
	}

	static void Show () {
		foreach (GameObject o in PlayerLoop.objects) {
			string line = o.name + (o.active ? " " : " (inactive) ") + o.transform.localPosition;
			foreach (Component c in o.components) {
				if (c is Animator animator) {
					foreach (var parameter in animator.parameters) {
						line += " " + parameter.Key + "=" + parameter.Value;
					}
				} else if (c is TextMesh textMesh) {
					line += " text=\"" + textMesh.text.Replace ("\n", "\\n") + "\"";
				} else if (c is MonoBehaviour) {
					line += " " + c.GetType ().Name;
					foreach (FieldInfo field in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
						line += " " + field.Name + "=" + field.GetValue (c);
					}
				}
			}
			Console.WriteLine (line);
		}
		foreach (string drawn in GUI.drawn) {
			Console.WriteLine (drawn);
		}
	}

	/// <summary>
	/// Lays out a scene with the objects that the scripts look up by name, in world units: the
	/// camera shows x -2.93 to 2.93, y -5 to 5. No collider lies under a GUI button.
	/// </summary>
	static void Build (string scene) {
		new GameObject ("Main Camera").AddComponent<Camera> ().transform.localPosition = new Vector3 (0, 0, -10);
		new GameObject ("Log").AddComponent<Log> ();
		new GameObject ("ChangeSceneScreen");
		pointer = null;
		if (scene == "Menu") {
			GameObject menu = new GameObject ("UIMenu");
			menu.AddComponent<AudioSource> ();
			if (oldMenu) {
				menu.AddComponent<_UIMenu> ();
			} else {
				UIMenu ui = menu.AddComponent<UIMenu> ();
				for (int i = 1; i <= 10; i++) {
					typeof (UIMenu).GetField ("se" + i.ToString ("00")).SetValue (ui, Resources.Load ("se" + i.ToString ("00"), typeof (AudioClip)));
				}
			}
			for (int i = 1; i <= 3; i++) {
				Put ("menuCharBtn" + i, 1.8f * (i - 2), 2, 1.4f, 1.4f).AddComponent<Animator> ();
			}
			Put ("menuCharBtn4", 0, 0, 3, 1).AddComponent<Animator> ();
			Put ("menuOnseiText2", 0, -1.5f, 4, 0.8f);
			return;
		}
		new GameObject ("UIController").AddComponent<UIMain> ();
		new GameObject ("TwitterController").AddComponent<TwitterAndroidUse> ();
		new GameObject ("TwitterScreen").AddComponent<Animator> ();
		new GameObject ("ClockUI").AddComponent<ClockNeko01> ();
		Put ("Clock", 0, 3.6f, 4, 1.2f).AddComponent<Animator> ();
		GameObject bubble = Put ("Fukidashi", 0, 2.2f, 4, 1);
		bubble.AddComponent<Animator> ();
		bubble.AddComponent<MessageBox> ();
		new GameObject ("MessageText").AddComponent<TextMesh> ().transform.parent = bubble.transform;
		Put ("PointHead", 0, 1, 1.2f, 0.8f, true);
		Put ("PointBust", 0, 0, 1.2f, 0.8f, true);
		Put ("Charactor", 0, -1.6f, 2, 1.6f);
		// Laid out inactive before its script is added, so that no OnDisable runs before Start.
		pointer = Put ("DragPointer", 0, 0, 0.2f, 0.2f, true);
		pointer.SetActive (false);
		pointer.AddComponent<DragPointer> ();
	}

	/// <summary>
	/// An object with a box collider; a trigger is put on layer 2, Ignore Raycast.
	/// </summary>
	static GameObject Put (string name, float x, float y, float width, float height, bool trigger = false) {
		GameObject o = new GameObject (name);
		o.transform.localPosition = new Vector3 (x, y, 0);
		Collider2D box = o.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		o.layer = trigger ? 2 : 0;
		return o;
	}
}
