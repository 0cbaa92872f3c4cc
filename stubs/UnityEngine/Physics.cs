// Stand-in for UnityEngine's physics, with no forces: boxes are axis-aligned, Raycast finds the
// nearest box, and overlaps of boxes send the trigger and collision messages after the updates.
// Rigidbody and WheelCollider only hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// The size and center ignore the transform's scale here, whereas Unity scales a box
		/// collider with its transform.
		/// </summary>
		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		internal bool Contains (Vector3 point)
		{
			Vector3 lo = min, hi = max;
			for (int i = 0; i < 3; i++)
				if (point[i] < lo[i] || point[i] > hi[i])
					return false;
			return true;
		}

		internal bool Overlaps (BoxCollider other)
		{
			Vector3 lo = min, hi = max, otherLo = other.min, otherHi = other.max;
			for (int i = 0; i < 3; i++)
				if (lo[i] >= otherHi[i] || otherLo[i] >= hi[i])
					return false;
			return true;
		}
	}

	public class WheelCollider : Collider
	{
		/// <summary>
		/// rpm is a plain field that keeps whatever value is set, whereas Unity computes it and
		/// makes it read-only.
		/// </summary>
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public struct WheelHit
	{
	}

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 centerOfMass;
		public RigidbodyInterpolation interpolation;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes ()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is BoxCollider && ((BoxCollider)c).enabled)
							boxes.Add((BoxCollider)c);
			return boxes;
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest box along the ray; a box the ray starts inside is skipped.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			foreach (BoxCollider box in Boxes())
			{
				if (box.Contains(origin))
					continue;
				Vector3 lo = box.min, hi = box.max;
				float near = 0, far = distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Mathf.Abs(dir[i]) < 1e-9f)
					{
						if (origin[i] < lo[i] || origin[i] > hi[i])
							far = -1;
						continue;
					}
					float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far)
				{
					hitInfo.collider = box;
					distance = near;
				}
			}
			return hitInfo.collider != null;
		}

		// Pairs of boxes that begin, go on or stop overlapping, where one side has a Rigidbody.
		internal static void Step ()
		{
			List<BoxCollider> boxes = Boxes();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].rigidbody || boxes[j].rigidbody) && boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach (var pair in now)
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				if (!contacts.Contains(pair))
					Notify(pair, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger);
				else if (!trigger)
					Notify(pair, "OnCollisionStay", false);
			}
			// Neither OnCollisionExit nor OnTriggerStay is ever sent here, whereas Unity sends
			// both.
			foreach (var pair in contacts)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger) && boxes.Contains(pair.Item1) && boxes.Contains(pair.Item2))
					Notify(pair, "OnTriggerExit", true);
			contacts = now;
		}

		static void Notify ((BoxCollider, BoxCollider) pair, string message, bool trigger)
		{
			Tell(pair.Item1, pair.Item2, message, trigger);
			Tell(pair.Item2, pair.Item1, message, trigger);
		}

		static void Tell (BoxCollider self, BoxCollider other, string message, bool trigger)
		{
			object arg = trigger ? (object)other : new Collision { collider = other };
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour)
					Engine.Send((MonoBehaviour)c, message, arg);
		}
	}
}
