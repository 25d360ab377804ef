// Stand-in for the Unity engine (UnityEngine): PlayerPrefs (in memory), Resources (blank
// placeholders), Application (scene loading through the host's builders) and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		/// <summary>The art and sounds are not in the repo: a blank placeholder of the type, named path.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = (Object)Activator.CreateInstance(systemTypeInstance);
			o.name = path;
			return o;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Empties the scene and builds scene index with the host's builder, if it registered one.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Scene.Clear();
			Action build;
			if (Host.levels.TryGetValue(index, out build)) build();
		}
	}

	public static class Debug
	{
		internal static List<string> log = new List<string>();
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			log.Add(line);
			Console.WriteLine(line);
		}
	}
}
