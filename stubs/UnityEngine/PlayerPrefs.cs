// Stand-in for the Unity engine: PlayerPrefs kept in PlayerPrefs.txt in the working directory,
// read at first use and written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class PlayerPrefs {
        private const string file = "PlayerPrefs.txt";
        private static Dictionary<string, float> prefs;

        private static Dictionary<string, float> Prefs() {
            if (prefs == null) {
                prefs = new Dictionary<string, float>();
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
                    int i = line.LastIndexOf('=');
                    prefs[line.Substring(0, i)] = float.Parse(line.Substring(i + 1), CultureInfo.InvariantCulture);
                }
            }
            return prefs;
        }

        private static void Save() {
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value.ToString("R", CultureInfo.InvariantCulture)));
        }

        public static void SetFloat(string key, float value) {
            Prefs()[key] = value;
            // Writes the file on every change; Unity writes only on Save or quit.
            Save();
        }

        public static float GetFloat(string key) {
            return Prefs().TryGetValue(key, out float value) ? value : 0;
        }

        public static bool HasKey(string key) {
            return Prefs().ContainsKey(key);
        }

        public static void DeleteAll() {
            Prefs().Clear();
            Save();
        }
    }
}
