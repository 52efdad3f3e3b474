// Stand-in for the Unity engine: Mathf.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		internal const float Deg2Rad = (float)(Math.PI / 180.0);
		internal const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }

		internal static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		// From a towards b the short way round the circle, t clamped to 0..1.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 360f) % 360f;
			if (delta > 180f) delta -= 360f;
			return a + delta * Clamp(t, 0f, 1f);
		}
	}
}
