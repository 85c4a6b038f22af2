// Stand-in for UnityEngine.Debug (Unity 4): logs to the console (errors to stderr).
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }

		public static void LogError(object message) { System.Console.Error.WriteLine(message); }
	}
}
