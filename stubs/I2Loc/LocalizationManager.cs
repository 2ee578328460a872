// Stand-in for I2 Localization (namespace I2.Loc): the language manager the scripts ask for the current
// language and for translations. It is a stand-in, not the plug-in: only the members the scripts call.
// Its language source is the plain data file I2Languages.tsv (copied beside the program from
// stubs/I2Loc/): a header naming the languages with their codes, then one term a line with its text in
// each language. The first language of the file is the current one until a script sets another.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public const string SourceFileName = "I2Languages.tsv";

        private static List<string> languages;
        private static List<string> codes;
        private static Dictionary<string, string[]> terms;
        private static string currentLanguage;

        /// <summary>The language shown; set only to a language of the source.</summary>
        public static string CurrentLanguage
        {
            get { Load(); return currentLanguage; }
            set
            {
                Load();
                if (languages.Contains(value)) currentLanguage = value;
            }
        }

        /// <summary>The code of the current language (as in the source header, e.g. "en").</summary>
        public static string CurrentLanguageCode
        {
            get
            {
                Load();
                int i = languages.IndexOf(currentLanguage);
                return i < 0 ? "" : codes[i];
            }
        }

        public static bool HasLanguage(string Language)
        {
            Load();
            return !string.IsNullOrEmpty(Language) && languages.Contains(Language);
        }

        /// <summary>The term's text in the current language; false when the source has none.</summary>
        public static bool TryGetTranslation(string Term, out string Translation)
        {
            Load();
            Translation = null;
            string[] texts;
            if (Term == null || !terms.TryGetValue(Term, out texts)) return false;
            int i = languages.IndexOf(currentLanguage);
            if (i < 0 || i >= texts.Length || string.IsNullOrEmpty(texts[i])) return false;
            Translation = texts[i];
            return true;
        }

        private static void Load()
        {
            if (terms != null) return;
            var langs = new List<string>();
            var langCodes = new List<string>();
            var map = new Dictionary<string, string[]>();
            string path = Path.Combine(AppContext.BaseDirectory, "I2Loc", SourceFileName);
            if (!File.Exists(path)) path = Path.Combine(AppContext.BaseDirectory, SourceFileName);
            if (File.Exists(path))
            {
                bool header = true;
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    string[] cols = line.Split('\t');
                    if (header)
                    {
                        header = false;
                        for (int c = 1; c < cols.Length; c++)
                        {
                            Match m = Regex.Match(cols[c], @"^(.*?)\s*\[(.*)\]\s*$");
                            langs.Add(m.Success ? m.Groups[1].Value.Trim() : cols[c].Trim());
                            langCodes.Add(m.Success ? m.Groups[2].Value.Trim() : "");
                        }
                        continue;
                    }
                    var texts = new string[langs.Count];
                    for (int c = 1; c < cols.Length && c <= langs.Count; c++)
                        texts[c - 1] = cols[c].Replace("\\n", "\n");
                    map[cols[0].Trim()] = texts;
                }
            }
            else
            {
                UnityEngine.Debug.LogError("I2 Localization stand-in: language source not found: " + path);
            }
            languages = langs;
            codes = langCodes;
            if (currentLanguage == null && langs.Count > 0) currentLanguage = langs[0];
            terms = map;
        }
    }

    public static class I2Utils
    {
        /// <summary>The term name a text is looked up by: the text without rich-text tags.</summary>
        public static string GetValidTermName(string text)
        {
            if (text == null) return null;
            return Regex.Replace(text, "<[^<>]*>", "");
        }
    }
}
