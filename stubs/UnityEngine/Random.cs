// Stand-in for UnityEngine.Random (Unity 4): Range (the int overload excludes max) and value in [0, 1].
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		public static float value { get { return (float)rng.NextDouble(); } }

		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }

		public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }
	}
}
