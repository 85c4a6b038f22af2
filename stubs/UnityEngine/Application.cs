// Stand-in for UnityEngine.Application (Unity 4): level loading (Engine does it at the end of the frame), the
// Android platform, and the device facts a host may set (systemLanguage, internetReachability). Quit and
// CaptureScreenshot are recorded.
namespace UnityEngine
{
	public static class Application
	{
		public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(levelName, op);
			return op;
		}

		public static string loadedLevelName { get; internal set; } = "";
		public static bool isLoadingLevel { get { return Engine.pendingLevel != null; } }
		public static string dataPath { get { return System.IO.Directory.GetCurrentDirectory(); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

		// What the stand-in records for a host: Quit was asked, the last screenshot's file name.
		public static bool isQuitRequested { get; internal set; }
		public static string capturedScreenshot { get; internal set; }

		public static void Quit() { isQuitRequested = true; }
		public static void CaptureScreenshot(string filename) { capturedScreenshot = filename; }
	}
}
