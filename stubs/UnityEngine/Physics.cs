// A stand-in for the Unity engine, not the engine: physics parts hold their state and move nothing;
// rays are cast against the colliders' boxes.
using System;

namespace UnityEngine {
	public class Rigidbody : Component {
		public bool isKinematic;
		/// <summary>
		/// The sums of what was applied, for the host.
		/// </summary>
		public Vector3 force, torque;

		public void AddForce (Vector3 value) {
			force = force + value;
		}

		public void AddTorque (Vector3 value) {
			torque = torque + value;
		}
	}

	public class ConstantForce : Behaviour {
		public Vector3 force;
	}

	/// <summary>
	/// A box of the given size centred on the object.
	/// </summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal float Distance (Ray ray) {
			Vector3 low = transform.position - size / 2, high = transform.position + size / 2;
			float near = 0, far = float.PositiveInfinity;
			Slab (ray.origin.x, ray.direction.x, low.x, high.x, ref near, ref far);
			Slab (ray.origin.y, ray.direction.y, low.y, high.y, ref near, ref far);
			Slab (ray.origin.z, ray.direction.z, low.z, high.z, ref near, ref far);
			return near <= far ? near : float.PositiveInfinity;
		}

		static void Slab (float origin, float direction, float low, float high, ref float near, ref float far) {
			if (direction == 0) {
				if (origin < low || origin > high)
					far = -1;
				return;
			}
			float a = (low - origin) / direction, b = (high - origin) / direction;
			near = Math.Max (near, Math.Min (a, b));
			far = Math.Min (far, Math.Max (a, b));
		}
	}

	public class Collision {
		public Transform transform;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return (Camera)PlayerLoop.components.Find (c => c is Camera && c.gameObject.activeSelf); }
		}

		/// <summary>
		/// One world unit a pixel, the screen centred on the camera, looking along +z.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 offset = new Vector3 (position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray (transform.position + offset, new Vector3 (0, 0, 1));
		}
	}

	public struct LayerMask {
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

		public static int NameToLayer (string layerName) {
			return Array.IndexOf (builtIn, layerName);
		}
	}

	public static class Physics {
		public static bool Raycast (Ray ray) {
			RaycastHit hit;
			return Raycast (ray, out hit, float.PositiveInfinity, -1);
		}

		/// <summary>
		/// The nearest box on an active object of the masked layers within the distance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit ();
			float nearest = float.PositiveInfinity;
			foreach (Component c in PlayerLoop.components) {
				Collider box = c as Collider;
				if (box == null || !box.gameObject.activeSelf || (layerMask & 1 << box.gameObject.layer) == 0)
					continue;
				float distance = box.Distance (ray);
				if (distance <= maxDistance && distance < nearest) {
					nearest = distance;
					hit.transform = box.transform;
				}
			}
			return hit.transform != null;
		}
	}
}
