// Stand-in for UnityEngine.Texture and Texture2D (Unity 4): blank images that keep their size and loaded bytes.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public byte[] imageData;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public bool LoadImage(byte[] data)
		{
			imageData = data;
			return true;
		}
	}
}
