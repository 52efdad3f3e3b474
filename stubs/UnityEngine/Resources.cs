// Stand-in for the Unity engine: Resources, AsyncOperation, TextAsset. Images and sounds are not shipped:
// loading one gives a blank placeholder named by its path; text assets are files under Resources/.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AsyncOperation
	{
	}

	public static class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> s_Loaded = new Dictionary<(string, Type), Object>();

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// Without a type: a text asset if there is one, else an image.
		public static Object Load(string path) { return Load(path, File.Exists(TextPath(path)) ? typeof(TextAsset) : typeof(Texture2D)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (s_Loaded.TryGetValue((path, systemTypeInstance), out Object loaded)) return loaded;
			Object asset = null;
			if (systemTypeInstance == typeof(TextAsset))
			{
				if (File.Exists(TextPath(path))) asset = new TextAsset { text = File.ReadAllText(TextPath(path)) };
			}
			else if (systemTypeInstance == typeof(Sprite) || systemTypeInstance == typeof(AudioClip) || systemTypeInstance == typeof(Texture2D))
				asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
			else if (systemTypeInstance == typeof(Texture))
				asset = new Texture2D();
			if (asset != null)
			{
				asset.name = path;
				s_Loaded[(path, systemTypeInstance)] = asset;
			}
			return asset;
		}

		static string TextPath(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt"); }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
