// Stand-in for the engine's animator, text mesh and audio (Unity is not on these machines).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's animator: keeps its integer parameters, plays nothing.
	/// </summary>
	public class Animator : Component {
		internal Dictionary<string, int> parameters = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) {
			parameters[name] = value;
		}

		public int GetInteger (string name) {
			int value;
			parameters.TryGetValue (name, out value);
			return value;
		}
	}

	/// <summary>
	/// Stand-in for the engine's text mesh: keeps its text.
	/// </summary>
	public class TextMesh : Component {
		public string text = string.Empty;
	}

	/// <summary>
	/// Stand-in for the engine's audio source: prints the clip it would play.
	/// </summary>
	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("PlayOneShot " + clip.name);
		}
	}

	/// <summary>
	/// Stand-in for the engine's audio clip: a blank placeholder with a name.
	/// </summary>
	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}
}
