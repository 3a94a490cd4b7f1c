// Stand-in for the Unity engine, written from what this project calls: plain box physics, not a
// physics engine. Colliders are axis-aligned boxes of a size around their object's position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, Acceleration }

	public class Collider : Component
	{
		public Vector3 size;
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.Force ? force / mass * Time.deltaTime : force * Time.deltaTime;
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();

		static bool Touch(Collider a, Collider b)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(a.transform.position[i] - b.transform.position[i]) > (a.size[i] + b.size[i]) / 2 + 1e-4f)
					return false;
			return true;
		}

		/// Gravity, drag and movement for each body; one that comes down onto a solid box rests on its
		/// top. First contacts send OnCollisionEnter to both sides, triggers OnTriggerEnter and then
		/// OnTriggerStay each step the body is inside.
		internal static void Step()
		{
			float dt = Time.deltaTime;
			var colliders = Colliders();
			foreach (var c in colliders)
			{
				var rb = c.GetComponent<Rigidbody>();
				if (rb == null)
					continue;
				if (rb.useGravity)
					rb.velocity.y -= 9.81f * dt;
				rb.velocity *= Math.Max(0, 1 - rb.drag * dt);
				float bottom = c.transform.position.y - c.size.y / 2;
				c.transform.position += rb.velocity * dt;
				foreach (var o in colliders.Where(o => o != c))
				{
					if (!Touch(c, o))
					{
						contacts.Remove((c, o));
						continue;
					}
					float top = o.transform.position.y + o.size.y / 2;
					if (!o.isTrigger && o.GetComponent<Rigidbody>() == null && bottom >= top - 1e-3f)
					{
						c.transform.position.y = top + c.size.y / 2;
						rb.velocity.y = Math.Max(rb.velocity.y, 0);
					}
					bool enter = contacts.Add((c, o));
					if (o.isTrigger)
					{
						if (enter)
							o.gameObject.SendMessage("OnTriggerEnter", c);
						o.gameObject.SendMessage("OnTriggerStay", c);
					}
					else if (enter)
					{
						c.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = o.gameObject });
						o.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = c.gameObject });
					}
				}
			}
		}

		/// The nearest box that the ray meets, leaving out one that holds the ray's start.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (var c in Colliders())
			{
				float near = 0, far = best;
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					float o = origin[i] - c.transform.position[i], h = c.size[i] / 2, d = direction[i];
					inside &= Math.Abs(o) < h;
					if (d == 0)
					{
						if (Math.Abs(o) > h)
							far = -1;
						continue;
					}
					near = Math.Max(near, Math.Min((-h - o) / d, (h - o) / d));
					far = Math.Min(far, Math.Max((-h - o) / d, (h - o) / d));
				}
				if (!inside && near <= far)
				{
					best = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
}
