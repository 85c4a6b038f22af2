// Stand-in for UnityEngine.Resources (Unity 4): the art is missing, so Load returns a blank placeholder of the asked
// type (a Texture2D unless asked otherwise; a new empty GameObject for a GameObject) named after the path's last part.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Texture2D)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (systemTypeInstance == typeof(GameObject)) return new GameObject(name);
			Object asset = systemTypeInstance.IsAssignableFrom(typeof(Texture2D))
				? new Texture2D(1, 1)
				: (Object)Activator.CreateInstance(systemTypeInstance, true);
			asset.name = name;
			return asset;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.done = true;
			return op;
		}
	}
}
