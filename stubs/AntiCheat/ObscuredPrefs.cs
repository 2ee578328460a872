// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.Storage.ObscuredPrefs (a Unity plug-in no registry serves).
// Keeps typed values in UnityEngine.PlayerPrefs under an obscured key, the value stored as
// "type:text" XOR-ed with a key derived from the pref name and written as base64, so the values
// survive restarts and are not readable or editable as plain numbers.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.Storage
{
    public static class ObscuredPrefs
    {
        const string Secret = "ob-prefs";

        public static void SetInt(string key, int value) { Write(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Write(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Write(key, "s", value ?? ""); }
        public static void SetBool(string key, bool value) { Write(key, "b", value ? "1" : "0"); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string text = Read(key, "i");
            return text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string text = Read(key, "f");
            return text != null && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Read(key, "s") ?? defaultValue;
        }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            string text = Read(key, "b");
            return text == null ? defaultValue : text == "1";
        }

        public static bool HasKey(string key) { return PlayerPrefs.HasKey(PrefName(key)); }

        public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(PrefName(key)); }

        /// <summary>Like the plug-in's, this clears every pref, the plain PlayerPrefs ones too.</summary>
        public static void DeleteAll() { PlayerPrefs.DeleteAll(); }

        // ----- encoding -----
        static string PrefName(string key) { return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(key), Secret)); }

        static void Write(string key, string type, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(type + ":" + text);
            PlayerPrefs.SetString(PrefName(key), Convert.ToBase64String(Xor(data, key)));
        }

        /// <summary>The stored text when the key holds a value of this type, else null.</summary>
        static string Read(string key, string type)
        {
            string name = PrefName(key);
            if (!PlayerPrefs.HasKey(name)) return null;
            try
            {
                string plain = Encoding.UTF8.GetString(Xor(Convert.FromBase64String(PlayerPrefs.GetString(name)), key));
                return plain.StartsWith(type + ":", StringComparison.Ordinal) ? plain.Substring(type.Length + 1) : null;
            }
            catch (FormatException)
            {
                return null; // not written by ObscuredPrefs (or altered): read as missing
            }
        }

        static byte[] Xor(byte[] data, string key)
        {
            byte[] k = Encoding.UTF8.GetBytes(Secret + key);
            for (int i = 0; i < data.Length; i++) data[i] ^= (byte)(k[i % k.Length] + i);
            return data;
        }
    }
}
