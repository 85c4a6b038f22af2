// Stand-in for UnityEngine.WebCamTexture and WebCamDevice (Unity 4): this machine has no camera devices.
namespace UnityEngine
{
	public struct WebCamDevice
	{
		public string name { get; internal set; }
	}

	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }

		public WebCamTexture(string deviceName) { name = deviceName; }

		public void Play() { }

		public void Stop() { }
	}
}
