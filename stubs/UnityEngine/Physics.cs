// Stand-in for UnityEngine.Physics (Unity 4): raycasts against the colliders' bounds, and the fixed step that moves
// rigidbodies by their velocity (gravity -9.81 on y). No collision response.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);	// all but "Ignore Raycast"

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Cast(origin, direction, out hitInfo, distance, DefaultRaycastLayers, null);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Cast(origin, direction, out hitInfo, distance, layerMask, null);
		}

		// Nearest hit among the enabled colliders (of active objects: FindObjectsOfType) in the mask's layers. A wheel's own cast skips
		// triggers, the wheel itself and the colliders of its own body.
		internal static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask, Collider wheel)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			Ray ray = new Ray(origin, direction);
			Rigidbody body = wheel != null ? wheel.attachedRigidbody : null;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (wheel != null && (c == wheel || c.isTrigger || (body != null && c.attachedRigidbody == body))) continue;
				RaycastHit hit;
				if (c.Raycast(ray, out hit, distance) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		// One fixed step: every non-kinematic rigidbody takes its forces and gravity, then moves and turns,
		// its frozen axes kept.
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
			{
				if (body.isKinematic) continue;
				body.Step(dt);
			}
		}
	}
}
