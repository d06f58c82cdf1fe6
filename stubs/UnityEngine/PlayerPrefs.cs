// Stand-in for UnityEngine.PlayerPrefs: saved ints and strings, kept in a small file in the working directory.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> saved;

		static Dictionary<string, string> Saved {
			get {
				if (saved == null) {
					saved = new Dictionary<string, string>();
					if (File.Exists(FILE))
						foreach (string[] line in File.ReadAllLines(FILE).Select(l => l.Split('\t')))
							saved[line[0]] = line[1];
				}
				return saved;
			}
		}

		/// <summary>
		/// Every value is kept as text and written to disk at once; Unity keeps ints and strings
		/// apart and writes on quit or Save.
		/// </summary>
		static void Save(string key, string value) {
			Saved[key] = value;
			File.WriteAllLines(FILE, saved.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Saved.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Save(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "") {
			return Saved.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			Save(key, value);
		}

		public static void DeleteAll() {
			Saved.Clear();
			File.WriteAllLines(FILE, new string[0]);
		}
	}
}
