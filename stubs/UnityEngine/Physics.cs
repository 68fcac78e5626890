// Stand-in for the Unity engine's colliders, Rigidbody, rays and view frustum. Not the engine and not
// a physics engine: colliders are boxes in world space, a Rigidbody only moves by its velocity, and
// EngineHost sends trigger and collision hooks when bounds begin or end to overlap.
using System;

namespace UnityEngine {

	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;

		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds {
			get {
				Quaternion q = transform.rotation;
				Vector3 r = q * Vector3.right * (size.x / 2), u = q * Vector3.up * (size.y / 2), f = q * Vector3.forward * (size.z / 2);
				var extents = new Vector3(
					Math.Abs(r.x) + Math.Abs(u.x) + Math.Abs(f.x),
					Math.Abs(r.y) + Math.Abs(u.y) + Math.Abs(f.y),
					Math.Abs(r.z) + Math.Abs(u.z) + Math.Abs(f.z));
				return new Bounds(transform.position + q * center, extents * 2);
			}
		}
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;

		public override Bounds bounds {
			get { return new Bounds(transform.position + transform.rotation * center, Vector3.one * (radius * 2)); }
		}
	}

	/// <summary>
	/// Moves its object by velocity each frame; no gravity and no forces.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public float angularDrag = 0.05f;
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform {
			get { return collider.transform; }
		}
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled collider that the ray meets within maxDistance, not counting one it starts
		/// inside.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (Collider c in EngineHost.Colliders()) {
				Bounds b = c.bounds;
				float d = b.Enter(origin, dir);
				if (d < 0 || b.Contains(origin) || d > maxDistance || (found && d >= hitInfo.distance)) {
					continue;
				}
				hitInfo = new RaycastHit { collider = c, distance = d, point = origin + dir * d };
				found = true;
			}
			return found;
		}
	}

	public static class GeometryUtility {
		/// <summary>
		/// Left, right, bottom, top, near and far planes, their normals pointing into the view.
		/// </summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera) {
			Transform t = camera.transform;
			Quaternion q = t.rotation;
			Vector3 p = t.position;
			float tanV = (float)Math.Tan(camera.fieldOfView * Math.PI / 360.0), tanH = tanV * camera.aspect;
			Vector3 forward = q * Vector3.forward;
			return new[] {
				new Plane(q * new Vector3(1, 0, tanH), p),
				new Plane(q * new Vector3(-1, 0, tanH), p),
				new Plane(q * new Vector3(0, 1, tanV), p),
				new Plane(q * new Vector3(0, -1, tanV), p),
				new Plane(forward, p + forward * camera.nearClipPlane),
				new Plane(-forward, p + forward * camera.farClipPlane),
			};
		}

		/// <summary>
		/// True when the box is at least partly on the inner side of every plane.
		/// </summary>
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
			foreach (Plane plane in planes) {
				Vector3 n = plane.normal, e = bounds.extents;
				float reach = Math.Abs(n.x) * e.x + Math.Abs(n.y) * e.y + Math.Abs(n.z) * e.z;
				if (plane.GetDistanceToPoint(bounds.center) + reach < 0) {
					return false;
				}
			}
			return true;
		}
	}
}
