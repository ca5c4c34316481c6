// Stand-in for the Unity engine's physics (UnityEngine.dll is not served by any package), kept plain:
// rigidbodies move and turn by their velocities and are damped by their drags, forces change the
// velocities; no gravity and no contact detection (the host reports contacts); rays test boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public float drag;
		public float angularDrag = 0.05f;
		public float mass = 1;
		public bool isKinematic;

		public void AddForce(Vector3 force)
		{
			velocity += force * (Time.deltaTime / mass);
		}

		public void AddRelativeTorque(Vector3 torque)
		{
			angularVelocity += transform.rotation * torque * (Time.deltaTime / mass);
		}

		internal void step(float dt)
		{
			if (isKinematic)
			{
				return;
			}
			transform.position += velocity * dt;
			float turn = angularVelocity.magnitude * dt * 180 / (float)Math.PI;
			if (turn > 0)
			{
				transform.rotation = Quaternion.angleAxis(turn, angularVelocity) * transform.rotation;
			}
			velocity *= Mathf.Clamp(1 - drag * dt, 0, 1);
			angularVelocity *= Mathf.Clamp(1 - angularDrag * dt, 0, 1);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (ignore)
			{
				ignored.Add((collider1, collider2));
			}
			else
			{
				ignored.Remove((collider1, collider2));
				ignored.Remove((collider2, collider1));
			}
		}

		internal static bool isIgnored(Collider a, Collider b)
		{
			return ignored.Contains((a, b)) || ignored.Contains((b, a));
		}

		// the nearest box (position +- half localScale) of an active collider on a layer in the mask
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.objects.Where(g => g.active && (layerMask & (1 << g.layer)) != 0).Select(g => g.collider).Where(c => c))
			{
				Vector3 centre = c.transform.position, half = c.transform.localScale * 0.5f;
				float near = float.MinValue, far = float.MaxValue;
				float[] o = { origin.x - centre.x, origin.y - centre.y, origin.z - centre.z };
				float[] d = { direction.x, direction.y, direction.z };
				float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (Math.Abs(o[i]) > h[i])
						{
							far = -1;
						}
						continue;
					}
					float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near >= 0 && near <= distance && near < nearest)
				{
					nearest = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider;
		}
	}
}
