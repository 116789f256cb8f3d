// Stand-in for the game engine (UnityEngine): PlayerPrefs kept in a plain key=value text file outside the repo
// ($GAME_PREFS_PATH, else $HOME/.local/share/monster-game/prefs.txt; the host may set EngineHost.PrefsPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static string Path = Environment.GetEnvironmentVariable("GAME_PREFS_PATH")
			?? System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".local/share/monster-game/prefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) Load();
				return values;
			}
		}

		internal static void Load()
		{
			values = new Dictionary<string, string>();
			if (!File.Exists(Path)) return;
			foreach (string line in File.ReadAllLines(Path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		// Every change is written at once, so nothing is lost when the process ends.
		public static void Save()
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
			var lines = new List<string>();
			foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(Path, lines);
		}

		/// <summary>
		/// Each set rewrites the whole file at once. Unity keeps changes in memory until Save is
		/// called or the application quits.
		/// </summary>
		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
		}

		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { Set(key, value); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string s) ? s : defaultValue; }
	}
}
