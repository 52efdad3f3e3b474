// Stand-in for the Unity engine: Time (the game clock; EngineHost advances it).
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return EngineHost.GameTime; } }
	}
}
