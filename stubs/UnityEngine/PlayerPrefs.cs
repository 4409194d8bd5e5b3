// A stand-in for the Unity engine: PlayerPrefs, kept in a file so that values survive a restart of the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Every call reads the file, and every change writes it.</summary>
	public static class PlayerPrefs
	{
		/// <summary>Stand-in only: the file that holds the values.</summary>
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "PlayerPrefs.json");

		static Dictionary<string, string> Read()
		{
			return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		static void Write(Dictionary<string, string> values) { File.WriteAllText(path, JsonSerializer.Serialize(values)); }

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static string GetString(string key) { string v; return Read().TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value)
		{
			Dictionary<string, string> values = Read();
			values[key] = value;
			Write(values);
		}
		public static void DeleteKey(string key)
		{
			Dictionary<string, string> values = Read();
			values.Remove(key);
			Write(values);
		}
	}
}
