// Stand-in for the Unity engine's PlayerPrefs (UnityEngine): ints and strings kept in memory and written
// to a text file by Save(). The file is PLAYERPREFS_FILE, else playerprefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get {
				if (values == null) Open(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt");
				return values;
			}
		}

		// The host's side: reads the file that later saves go to (a missing file is empty).
		public static void Open(string path)
		{
			file = path;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				string[] parts = line.Split('\t');
				if (parts.Length == 3) values[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2]) : parts[2];
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values) {
				lines.Add((pair.Value is int ? "int" : "string") + "\t" + pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}
}
