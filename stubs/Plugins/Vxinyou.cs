// Stand-in for the Vxinyou SDK (the publisher's Android SDK wrapper): there is nothing to set up here.
namespace Vxinyou
{
	public static class SdkUtil
	{
		public static void init()
		{
		}
	}
}
