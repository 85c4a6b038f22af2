// Stand-in for UnityEngine.PlayerPrefs (Unity 4): int settings kept in a text file (one "key<TAB>value" a line) at
// the path in env UNITY_PLAYERPREFS, else ./PlayerPrefs.txt; read on first use, written on each change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string path;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				if (string.IsNullOrEmpty(path)) path = "PlayerPrefs.txt";
				values = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.LastIndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
					}
				return values;
			}
		}

		static void Write()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "\t" + pair.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { int old; if (Values.TryGetValue(key, out old) && old == value) return; Values[key] = value; Write(); }
		// Only ints are ever stored (the scripts set no float), so a float is always its default.
		public static float GetFloat(string key, float defaultValue) { return defaultValue; }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
		public static void DeleteAll() { Values.Clear(); Write(); }
	}
}
