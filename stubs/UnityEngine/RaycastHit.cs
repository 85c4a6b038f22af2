// Stand-in for UnityEngine.RaycastHit (Unity 4): what a raycast hit, where, and how far along the ray.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Collider hitCollider;
		internal Vector3 hitPoint;
		internal float hitDistance;

		public Collider collider { get { return hitCollider; } }
		public Vector3 point { get { return hitPoint; } set { hitPoint = value; } }
		public float distance { get { return hitDistance; } set { hitDistance = value; } }
		public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }
	}
}
