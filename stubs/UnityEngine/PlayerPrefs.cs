// Stand-in for Unity's PlayerPrefs: strings kept in one file beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.json");
		internal static readonly Dictionary<string, string> values = File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (path)) : new Dictionary<string, string> ();

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static string GetString (string key)
		{
			return values.GetValueOrDefault (key, "");
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
			// Only Save writes the file here; Unity also writes preferences when the application
			// quits.
			File.WriteAllText (path, JsonSerializer.Serialize (values));
		}
	}
}
