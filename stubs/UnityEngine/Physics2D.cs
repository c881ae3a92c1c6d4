// Stand-in of the Unity engine: 2D colliders as axis-aligned boxes (rotation ignored), rigidbodies and line casts.
using System;

namespace UnityEngine {
	public abstract class Collider2D : Component {
		public bool isTrigger;
		internal abstract Vector3 min { get; }
		internal abstract Vector3 max { get; }

		internal bool Overlaps(Collider2D other){
			return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y;
		}
		// where the segment from a to b enters the box, as a fraction of it (0 when a is inside); MaxValue when it misses
		internal float Enter(Vector2 a, Vector2 b){
			float enter = 0, exit = 1;
			float[] from = { a.x, a.y }, dir = { b.x - a.x, b.y - a.y }, low = { min.x, min.y }, high = { max.x, max.y };
			for (int i = 0; i < 2; i++) {
				if (dir[i] == 0) {
					if (from[i] < low[i] || from[i] > high[i]) {
						return float.MaxValue;
					}
					continue;
				}
				float t1 = (low[i] - from[i]) / dir[i], t2 = (high[i] - from[i]) / dir[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter <= exit ? enter : float.MaxValue;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		internal override Vector3 min { get { return transform.position + offset - (Vector3)size / 2; } }
		internal override Vector3 max { get { return transform.position + offset + (Vector3)size / 2; } }
	}

	public class Rigidbody2D : Component {
		public float mass = 1;
		public Vector2 velocity;
		public void AddForce(Vector2 force){
			velocity = (Vector3)velocity + (Vector3)force * (Time.fixedDeltaTime / mass);
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics2D {
		/// <summary>The nearest active collider on the segment whose layer is in the mask, triggers included.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask){
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D c in EngineHost.All<Collider2D>()) {
				float t = (layerMask & (1 << c.gameObject.layer)) == 0 ? float.MaxValue : c.Enter(start, end);
				if (t < nearest) {
					nearest = t;
					hit.collider = c;
				}
			}
			return hit;
		}
	}
}
