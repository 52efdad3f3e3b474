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
	}
}
