// Stand-in for the engine's application, saved settings, resources and debug log (Unity is not
// on these machines).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's application: a level load is asked of the host's builder at the end
	/// of the frame; the rest prints.
	/// </summary>
	public static class Application {
		public static string persistentDataPath {
			get { return Path.GetTempPath ().TrimEnd ('/'); }
		}

		public static void LoadLevel (string name) {
			PlayerLoop.levelToLoad = name;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		/// <summary>
		/// Renders nothing; as on a phone, the file would go in persistentDataPath.
		/// </summary>
		public static void CaptureScreenshot (string filename) {
			Console.WriteLine ("CaptureScreenshot " + Path.Combine (persistentDataPath, filename));
		}
	}

	/// <summary>
	/// Stand-in for the engine's saved settings: ints kept for the run; an unset key reads 0.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	/// <summary>
	/// Stand-in for the engine's resources: the placeholders that the host registers.
	/// </summary>
	public static class Resources {
		static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		internal static void Add (Object asset) {
			assets[asset.name] = asset;
		}

		/// <summary>
		/// The asset of that name and type, or null.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) {
			Object asset;
			return assets.TryGetValue (path, out asset) && systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}
	}

	/// <summary>
	/// Stand-in for the engine's debug log: prints.
	/// </summary>
	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
