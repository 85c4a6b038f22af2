// Stand-in for UnityEngine.GL (Unity 4 immediate-mode drawing): draws nothing.
namespace UnityEngine
{
	public static class GL
	{
		public const int LINES = 1;

		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void Vertex(Vector3 v) { }
		public static void End() { }
	}
}
