// Stand-in for UnityEngine.GUI (Unity 4 IMGUI): draws nothing, so a button is never clicked.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
	}
}
