// A stand-in for the Unity engine: PlayerPrefs, the game's saved data, kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	// The file has one line a key: its type (s, i or f), a tab, the key and a tab, then the value, both in base64
	// (values hold XML with newlines). It is read on first use and written again on each Set.
	public static class PlayerPrefs
	{
		// For the player: the file's path, set before the game starts (null: nothing is kept).
		public static string filePath;

		static Dictionary<string, (char type, string value)> prefs;

		public static string GetString(string key, string defaultValue)
		{
			return Find(key, 's') ?? defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Find(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string v = Find(key, 'f');
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }

		public static bool HasKey(string key)
		{
			return Load().ContainsKey(key);
		}

		// The value, when the key is there with that type (as in Unity, a key of another type gives the default).
		static string Find(string key, char type)
		{
			return Load().TryGetValue(key, out var e) && e.type == type ? e.value : null;
		}

		static void Set(string key, char type, string value)
		{
			Load()[key] = (type, value);
			Write();
		}

		static Dictionary<string, (char type, string value)> Load()
		{
			if (prefs != null)
				return prefs;
			prefs = new Dictionary<string, (char, string)>();
			if (filePath == null || !File.Exists(filePath))
				return prefs;
			foreach (string line in File.ReadAllLines(filePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3 || parts[0].Length != 1)
					continue;
				try
				{
					prefs[Decode(parts[1])] = (parts[0][0], Decode(parts[2]));
				}
				catch (FormatException)
				{
				}
			}
			return prefs;
		}

		// The whole file again, through a temporary file so that a half-written file is never left.
		static void Write()
		{
			if (filePath == null)
				return;
			StringBuilder sb = new StringBuilder();
			foreach (var p in prefs)
				sb.Append(p.Value.type).Append('\t').Append(Encode(p.Key)).Append('\t').Append(Encode(p.Value.value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
			Directory.CreateDirectory(dir);
			string temp = filePath + ".tmp";
			File.WriteAllText(temp, sb.ToString());
			File.Move(temp, filePath, true);
		}

		static string Encode(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }
		static string Decode(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }
	}
}
