// Stand-in for UnityEngine's Debug, Gizmos, Input, Application and PlayerPrefs: plain services for the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) =>
            Host.Lines.Add(new Host.Line { start = start, end = end, color = color });
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) => DrawLine(start, start + dir, color);
    }

    public static class Gizmos {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) => Debug.DrawLine(from, to, color);
    }

    public enum KeyCode { None = 0, S = 115 }

    public static class Input {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        // Host: hold a key down (from this frame on) or let it go.
        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
    }

    public enum SystemLanguage {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public static class Application {
        // From the current UI culture's language; Unknown when Unity has no such member.
        public static SystemLanguage systemLanguage {
            get {
                CultureInfo c = CultureInfo.CurrentUICulture;
                while (!c.IsNeutralCulture && c.Parent != c && c.Parent != CultureInfo.InvariantCulture) c = c.Parent;
                string n = c.EnglishName;
                if (n.StartsWith("Chinese"))
                    return n.Contains("Traditional") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                return Enum.TryParse(n.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.Unknown;
            }
        }
    }

    public static class PlayerPrefs {
        static string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        // Stand-in setting: the file Save writes and the next start reads.
        public static string Path { get => path; set { path = value; values = null; } }

        static Dictionary<string, int> Values {
            get {
                if (values == null) {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                        foreach (string line in File.ReadAllLines(path)) {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
                        }
                }
                return values;
            }
        }
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static void SetInt(string key, int value) => Values[key] = value;
        /// <summary>
        /// Unity also writes the prefs to disk when the application quits, but this class writes
        /// the file only in Save.
        /// </summary>
        public static void Save() {
            var lines = new List<string>();
            foreach (var kv in Values) lines.Add(kv.Key + "\t" + kv.Value.ToString(CultureInfo.InvariantCulture));
            File.WriteAllLines(path, lines);
        }
    }
}
