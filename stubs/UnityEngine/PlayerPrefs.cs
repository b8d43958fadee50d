// Stand-in for Unity's PlayerPrefs: keys kept in the file PlayerPrefs.txt under
// Application.persistentDataPath, one "key<TAB>value" line each, written at every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> cache;
        private static string cachePath;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (cache != null && cachePath == FilePath) return cache;
                cachePath = FilePath;
                cache = new Dictionary<string, string>();
                if (File.Exists(cachePath))
                    foreach (string line in File.ReadAllLines(cachePath))
                    {
                        string[] parts = line.Split('\t', 2);
                        if (parts.Length == 2) cache[parts[0]] = parts[1];
                    }
                return cache;
            }
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        /// <summary>
        /// Save is private here and runs on every Set, unlike Unity's public PlayerPrefs.Save.
        /// </summary>
        private static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
    }
}
