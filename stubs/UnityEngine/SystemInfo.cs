// Stand-in for UnityEngine.SystemInfo (Unity 4): the device model.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Android device"; } }
	}
}
