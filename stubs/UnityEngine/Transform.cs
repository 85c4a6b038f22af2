// Stand-in for UnityEngine.Transform (Unity 4): local position, rotation and scale in a parent/child hierarchy;
// world values go through the parents (position = parent.TransformPoint(localPosition)).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Local position, rotation and scale are plain public fields here, where Unity has properties,
	/// so writing localRotation directly skips the normalizing that the rotation setter does. World
	/// values are worked out by walking up the parents on every read. InverseTransformPoint is
	/// internal here, while Unity makes it public.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Keeps the world position, rotation and scale, as Unity does.
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				AttachTo(value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		internal void AttachTo(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// A child by name, or by a path "a/b" below this transform.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part) { next = child; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { value = Unit(value); localRotation = parentTransform == null ? value : Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, position);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		internal Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = parentTransform == null ? position : parentTransform.InverseTransformPoint(position);
			p = Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Vector3 v = new Vector3(x, y, z);
			position += relativeTo == Space.World ? v : rotation * v;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) localRotation = localRotation * turn;
			else rotation = turn * rotation;
		}

		// Unity 4's obsolete form: the angle is in radians, about a local axis.
		public void RotateAroundLocal(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle * 57.29578f, axis);
		}

		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		// Unity keeps rotations unit length: a quaternion set with other values (CarWheel sets y to 90) is normalized.
		static Quaternion Unit(Quaternion q)
		{
			float m = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m > 0f ? new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m) : Quaternion.identity;
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
	}
}
