// Stand-in for UnityEngine.Rigidbody (Unity 4): keeps velocity, spin, gravity and constraints; Physics moves its
// object each fixed step.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Step applies queued force and torque, then a fixed 9.81 downward gravity, where Unity reads
	/// the settable Physics.gravity; WakeUp is empty here, while Unity wakes a sleeping body.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;	// radians per second
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		Vector3 force;
		Vector3 torque;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(float x, float y, float z) { force += new Vector3(x, y, z); }

		public void AddRelativeTorque(Vector3 torque) { this.torque += transform.rotation * torque; }

		public void WakeUp() { }

		internal void Step(float dt)
		{
			velocity += force / mass * dt;
			if (useGravity) velocity.y -= 9.81f * dt;
			velocity *= Math.Max(0f, 1f - drag * dt);
			angularVelocity += torque / mass * dt;
			angularVelocity *= Math.Max(0f, 1f - angularDrag * dt);
			force = Vector3.zero;
			torque = Vector3.zero;

			// a frozen axis neither moves nor keeps speed
			if (Frozen(RigidbodyConstraints.FreezePositionX)) velocity.x = 0f;
			if (Frozen(RigidbodyConstraints.FreezePositionY)) velocity.y = 0f;
			if (Frozen(RigidbodyConstraints.FreezePositionZ)) velocity.z = 0f;
			if (Frozen(RigidbodyConstraints.FreezeRotationX)) angularVelocity.x = 0f;
			if (Frozen(RigidbodyConstraints.FreezeRotationY)) angularVelocity.y = 0f;
			if (Frozen(RigidbodyConstraints.FreezeRotationZ)) angularVelocity.z = 0f;

			transform.position += velocity * dt;
			float turn = angularVelocity.magnitude * dt * 180f / (float)Math.PI;
			if (turn > 0f) transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
		}

		bool Frozen(RigidbodyConstraints axis) { return (constraints & axis) != 0; }
	}
}
