// Stands in for the Unity engine: PlayerPrefs, kept in a JSON file ($UNITY_PLAYERPREFS, by default
// ~/.game_playerprefs.json), written on every change so that a later start finds it.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		private static Store store;

		/// <summary>Engine.Reset makes the file be read again on next use.</summary>
		internal static void Forget()
		{
			store = null;
		}

		private static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				if (!string.IsNullOrEmpty(path)) return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game_playerprefs.json");
			}
		}

		private static Store Data
		{
			get
			{
				if (store == null)
				{
					string path = FilePath;
					store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
				}
				return store;
			}
		}

		private static void Set<T>(Dictionary<string, T> into, string key, T value)
		{
			DeleteFromAll(key);
			into[key] = value;
			Save();
		}

		private static bool DeleteFromAll(string key)
		{
			return Data.ints.Remove(key) | Data.floats.Remove(key) | Data.strings.Remove(key);
		}

		public static void SetInt(string key, int value) { Set(Data.ints, key, value); }
		public static void SetFloat(string key, float value) { Set(Data.floats, key, value); }
		public static void SetString(string key, string value) { Set(Data.strings, key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (DeleteFromAll(key)) Save();
		}

		/// <summary>
		/// Private in this stub, while Unity's PlayerPrefs.Save is public and, with quitting, is
		/// what writes Unity's changes to disk; here every Set, and each DeleteKey that removed
		/// something, writes the file at once.
		/// </summary>
		private static void Save()
		{
			string path = FilePath;
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			File.WriteAllText(path, JsonConvert.SerializeObject(Data, Formatting.Indented));
		}
	}
}
