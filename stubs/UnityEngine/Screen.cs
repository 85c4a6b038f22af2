// Stand-in for UnityEngine.Screen (Unity 4): the screen size in pixels (960x640 unless a host sets it) and orientation.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}
}
