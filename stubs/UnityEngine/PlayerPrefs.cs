// Plain stand-in of the Unity engine's PlayerPrefs and Application: the keys live in one
// "key=value" file in the running program's folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SystemLanguage { English, Russian }

    public static class Application
    {
        /// <summary>
        /// Gives the running program's own folder, whereas Unity gives a per-user data folder.
        /// </summary>
        public static string persistentDataPath { get { return AppContext.BaseDirectory; } }

        public static SystemLanguage systemLanguage
        {
            // Any UI language but Russian reports English here, while Unity reports many more
            // languages.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue; }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string value) ? value : defaultValue; }

        /// <summary>
        /// Only Save writes the file here, while Unity also saves its prefs when the application
        /// quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(FilePath, Values.Select(v => v.Key + "=" + v.Value)); }
    }
}
