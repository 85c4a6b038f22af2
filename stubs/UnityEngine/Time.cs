// Stand-in for UnityEngine.Time (Unity 4): the clocks Host.Frame advances. Scaled time moves by dt * timeScale,
// realtimeSinceStartup by dt.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now, real;
		internal static float delta;
		internal static int frames;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get { return frames; } }
	}
}
