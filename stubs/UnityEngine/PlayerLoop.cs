// Stand-in for the engine's player loop and scene loading (Unity is not on these machines).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's player loop: holds the current scene, runs one frame at a time and
	/// asks the host's builder for a scene to load.
	/// </summary>
	internal static class PlayerLoop {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static Action<string> build;
		internal static string levelToLoad;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		internal static void Load (string scene) {
			objects.Clear ();
			touching.Clear ();
			levelToLoad = null;
			build (scene);
		}

		/// <summary>
		/// Start, FixedUpdate, triggers, OnMouseDown, Update and OnGUI; then destroyed objects go, a
		/// level load happens and the frame's input is cleared.
		/// </summary>
		internal static void Frame () {
			foreach (MonoBehaviour script in Scripts ()) {
				if (!script.started) {
					script.started = true;
					script.Send ("Start", null);
				}
			}
			Broadcast ("FixedUpdate");
			Triggers ();
			if (Input.GetMouseButtonDown (0)) {
				Collider2D hit = Physics2D.OverlapPoint (Camera.main.ScreenToWorldPoint (Input.mousePosition));
				if (hit) {
					hit.gameObject.Send ("OnMouseDown");
				}
			}
			Broadcast ("Update");
			GUI.drawn.Clear ();
			Broadcast ("OnGUI");
			foreach (Object o in doomed) {
				o.destroyed = true;
			}
			doomed.Clear ();
			objects.RemoveAll (o => o.destroyed || o.transform.parent != null && o.transform.parent.gameObject.destroyed);
			if (levelToLoad != null) {
				Load (levelToLoad);
			}
			Input.Clear ();
		}

		static List<MonoBehaviour> Scripts () {
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.started) {
					script.Send (message, null);
				}
			}
		}

		/// <summary>
		/// Pairs of overlapping active colliders, one of them a trigger: exits first (also when one
		/// went inactive), then enters and stays.
		/// </summary>
		static void Triggers () {
			List<Collider2D> colliders = Physics2D.Active ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps (colliders[j])) {
						now.Add ((colliders[i], colliders[j]));
					}
				}
			}
			foreach ((Collider2D, Collider2D) pair in touching.Where (p => !now.Contains (p))) {
				Send (pair, "OnTriggerExit2D");
			}
			foreach ((Collider2D, Collider2D) pair in now) {
				Send (pair, touching.Contains (pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			}
			touching = now;
		}

		static void Send ((Collider2D a, Collider2D b) pair, string message) {
			pair.a.gameObject.Send (message, pair.b);
			pair.b.gameObject.Send (message, pair.a);
		}
	}
}
