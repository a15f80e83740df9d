// Stand-in for the engine's value types and math (Unity is not on these machines).
namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's 2D vector.
	/// </summary>
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 up {
			get { return new Vector2 (0, 1); }
		}

		public static Vector2 operator - (Vector2 v) {
			return new Vector2 (-v.x, -v.y);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}
	}

	/// <summary>
	/// Stand-in for the engine's 3D vector.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	/// <summary>
	/// Stand-in for the engine's rotation; the stand-in has no rotation.
	/// </summary>
	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}

	/// <summary>
	/// Stand-in for the engine's rectangle, in GUI pixels from the top-left.
	/// </summary>
	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return x <= point.x && point.x < x + width && y <= point.y && point.y < y + height;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	/// <summary>
	/// Stand-in for the engine's color.
	/// </summary>
	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red {
			get { return new Color (1, 0, 0, 1); }
		}

		public override string ToString () {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	/// <summary>
	/// Stand-in for the engine's float math.
	/// </summary>
	public static class Mathf {
		public static float Floor (float f) {
			return (float)System.Math.Floor (f);
		}
	}

	/// <summary>
	/// Stand-in for the engine's random numbers.
	/// </summary>
	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// From min up to, but not including, max.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
