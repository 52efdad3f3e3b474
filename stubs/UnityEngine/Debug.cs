// Stand-in for the Unity engine: Debug (log lines go to EngineHost.Out).
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { EngineHost.Out.WriteLine(message); }
	}
}
