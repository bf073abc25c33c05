// Replacement of SmartLocalization's LanguageManager: a language is the file
// Localization/<code>.txt beside the running program, one "key=value" a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    public class LanguageManager
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance { get; } = new LanguageManager();

        public void ChangeLanguage(string languageCode)
        {
            texts.Clear();
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization", languageCode + ".txt")))
            {
                int split = line.IndexOf('=');
                if (split > 0) texts[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        // The text of a key, or null when the language has none.
        public string GetTextValue(string key)
        {
            return texts.TryGetValue(key, out string text) ? text : null;
        }
    }
}
