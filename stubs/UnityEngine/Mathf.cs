// Stand-in for UnityEngine.Mathf (Unity 4): the float helpers the scripts use.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Abs(float f) { return Math.Abs(f); }

		public static bool Approximately(float a, float b)
		{
			return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
		}

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

		public static float Max(float a, float b) { return a > b ? a : b; }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta) return target;
			return current + Math.Sign(target - current) * maxDelta;
		}

		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }

		// Unity rounds halves to the even number.
		public static float Round(float f) { return (float)Math.Round(f); }

		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float Tan(float f) { return (float)Math.Tan(f); }

		// Moves towards target, reaching it in about smoothTime seconds, never faster than maxSpeed, never past it.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime, float maxSpeed)
		{
			float dt = Time.deltaTime;
			currentVelocity = Math.Clamp((target - current) * 2f / Math.Max(0.0001f, smoothTime), -maxSpeed, maxSpeed);
			float result = current + currentVelocity * dt;
			if ((target - current > 0f) == (result > target))
			{
				result = target;
				currentVelocity = 0f;
			}
			return result;
		}
	}
}
