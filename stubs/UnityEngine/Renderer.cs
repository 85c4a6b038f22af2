// Stand-in for UnityEngine.Renderer (Unity 4): draws nothing; keeps enabled and its material. Reading material gives
// this renderer its own copy of the shared one (made on first access), as in Unity.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;

		// A renderer in a scene has a material: a blank one until the scene says otherwise.
		public Material sharedMaterial { get { if (shared == null) shared = new Material(); return shared; } set { shared = value; } }

		public Material material
		{
			get
			{
				if (shared == null || shared.owner != this)
				{
					shared = shared != null ? new Material(shared) : new Material();
					shared.owner = this;
				}
				return shared;
			}
			set { shared = value; }
		}

		// The object's box: its position and scale (a unit quad or cube scaled by the transform).
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
}
