// Stand-in for the Unity engine: Application, SystemInfo, SystemLanguage.
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese = 6, English = 10, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}

	public static class Application
	{
		public static string identifier { get { return "com.example.game"; } }
		public static string version { get { return "1.0.0"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		// The folder EngineHost.PersistentDataPath names, created on first use.
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(EngineHost.PersistentDataPath);
				return EngineHost.PersistentDataPath;
			}
		}

		// Every script hears OnApplicationQuit; then the host ends its loop.
		public static void Quit()
		{
			foreach (MonoBehaviour mb in EngineHost.AllBehaviours()) EngineHost.Send(mb, "OnApplicationQuit");
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL(string url) { EngineHost.Out.WriteLine("OpenURL " + url); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "local-device"; } }
	}
}
