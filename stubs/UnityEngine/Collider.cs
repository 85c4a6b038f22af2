// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider and WheelCollider (Unity 4): colliders have world
// bounds (an axis-aligned box) that Raycast and Physics.Raycast hit. Nothing collides; triggers come from the host.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		// The Rigidbody on this object or the nearest parent.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		// Slab test of the ray against the bounds.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			if (!enabled) return false;
			Bounds b = bounds;
			Vector3 min = b.min, max = b.max;
			float near = 0f, far = distance;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
				if (Math.Abs(d) < 1e-7f)
				{
					if (o < lo || o > hi) return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hitInfo.hitCollider = this;
			hitInfo.hitDistance = near;
			hitInfo.hitPoint = ray.GetPoint(near);
			return true;
		}

		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		// World bounds of a local box: turned and scaled with the transform.
		internal Bounds WorldBox(Vector3 localCenter, Vector3 localSize)
		{
			Quaternion rot = transform.rotation;
			Vector3 scale = transform.lossyScale;
			Vector3 e = Vector3.Scale(localSize * 0.5f, scale);
			Vector3 ax = rot * new Vector3(e.x, 0, 0), ay = rot * new Vector3(0, e.y, 0), az = rot * new Vector3(0, 0, e.z);
			Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
				Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
			return new Bounds(transform.position + rot * Vector3.Scale(localCenter, scale), ext * 2f);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds { get { return WorldBox(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		public override Bounds bounds { get { return WorldBox(center, Vector3.one * (2f * radius)); } }
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float motorTorque;
		public float steerAngle;

		public override Bounds bounds { get { return WorldBox(center, Vector3.one * (2f * radius)); } }

		// On the ground when a ray down from the wheel's centre, suspension plus radius long, meets another solid collider.
		public bool isGrounded
		{
			get
			{
				Vector3 origin = bounds.center;
				RaycastHit hit;
				return Physics.Cast(origin, -transform.up, out hit, suspensionDistance + radius, ~0, this);
			}
		}

		// Turns per minute of a wheel rolling at its body's forward speed.
		public float rpm
		{
			get
			{
				Rigidbody body = attachedRigidbody;
				if (body == null || !isGrounded) return 0f;
				float speed = Vector3.Dot(body.velocity, transform.rotation * Vector3.forward);
				return speed / (2f * (float)Math.PI * radius) * 60f;
			}
		}
	}
}
