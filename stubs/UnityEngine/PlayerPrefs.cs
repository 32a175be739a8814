// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in memory and saved to playerprefs.txt in the working folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Saved settings. Read from playerprefs.txt on first use if it exists; Save writes every key
    /// to it, one a line: type tag (i, f or s), key and value separated by tabs, with backslash
    /// escapes for backslash, tab, CR and LF. Getting a key stored as another type gives the default.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "playerprefs.txt";

        private static Dictionary<string, object> values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    Load();
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        /// <summary>
        /// Clears memory only; the file changes at the next Save.
        /// </summary>
        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            // The file is written only here. Unity also saves the prefs when the application
            // quits.
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string tag;
                string text;
                if (pair.Value is int)
                {
                    tag = "i";
                    text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
                }
                else if (pair.Value is float)
                {
                    tag = "f";
                    text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    tag = "s";
                    text = (string)pair.Value;
                }
                sb.Append(tag).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            File.WriteAllText(FileName, sb.ToString());
        }

        private static void Load()
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            foreach (string line in File.ReadAllText(FileName).Split('\n'))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Unescape(parts[1]);
                string text = Unescape(parts[2]);
                switch (parts[0])
                {
                    case "i":
                        values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    case "f":
                        values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    case "s":
                        values[key] = text;
                        break;
                }
            }
        }

        private static string Escape(string s)
        {
            if (s == null)
            {
                return "";
            }
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    i++;
                    switch (s[i])
                    {
                        case 't': c = '\t'; break;
                        case 'r': c = '\r'; break;
                        case 'n': c = '\n'; break;
                        default: c = s[i]; break;
                    }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
