// Stand-in for the engine's 2D physics (Unity is not on these machines): box colliders in world units.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's 2D collider: a box of the given size around its object's position.
	/// </summary>
	public class Collider2D : Component {
		public bool isTrigger;
		public Vector2 size = new Vector2 (1, 1);

		Vector2 min {
			get { return new Vector2 (transform.localPosition.x - size.x / 2, transform.localPosition.y - size.y / 2); }
		}

		Vector2 max {
			get { return new Vector2 (transform.localPosition.x + size.x / 2, transform.localPosition.y + size.y / 2); }
		}

		internal bool Overlaps (Collider2D other) {
			return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
		}

		internal bool Contains (Vector2 point) {
			return min.x <= point.x && point.x <= max.x && min.y <= point.y && point.y <= max.y;
		}

		/// <summary>
		/// How far along the ray the box lies: 0 when the ray starts inside, -1 when it misses.
		/// </summary>
		internal float Cast (Vector2 origin, Vector2 direction) {
			float near = 0, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
			for (int i = 0; i < 2; i++) {
				if (d[i] == 0) {
					if (o[i] < lo[i] || o[i] > hi[i]) {
						return -1;
					}
				} else {
					near = Math.Max (near, Math.Min ((lo[i] - o[i]) / d[i], (hi[i] - o[i]) / d[i]));
					far = Math.Min (far, Math.Max ((lo[i] - o[i]) / d[i], (hi[i] - o[i]) / d[i]));
				}
			}
			return near <= far ? near : -1;
		}
	}

	/// <summary>
	/// Stand-in for the engine's ray hit: false as a bool when nothing was hit.
	/// </summary>
	public struct RaycastHit2D {
		public Collider2D collider;
		public float distance;

		public static implicit operator bool (RaycastHit2D hit) {
			return hit.collider != null;
		}
	}

	/// <summary>
	/// Stand-in for the engine's 2D queries: like the default mask, they skip layer 2, Ignore Raycast.
	/// </summary>
	public static class Physics2D {

		internal static List<Collider2D> Active () {
			return PlayerLoop.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider2D> ()).ToList ();
		}

		static IEnumerable<Collider2D> Hittable () {
			return Active ().Where (c => c.gameObject.layer != 2);
		}

		public static Collider2D OverlapPoint (Vector2 point) {
			return Hittable ().FirstOrDefault (c => c.Contains (point));
		}

		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D ();
			foreach (Collider2D c in Hittable ()) {
				float distance = c.Cast (origin, direction);
				if (distance >= 0 && (hit.collider == null || distance < hit.distance)) {
					hit.collider = c;
					hit.distance = distance;
				}
			}
			return hit;
		}
	}
}
