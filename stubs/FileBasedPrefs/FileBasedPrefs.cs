// Stand-in for the FileBasedPrefs Unity asset (a PlayerPrefs-like key-value save file; no registry serves it),
// written from its callers (SavePrefsManager, GameDataManager, C_Client).
// The save is a FileBasedPrefsSaveFileModel kept in memory and written as JSON (UnityEngine.JsonUtility)
// to Application.persistentDataPath/saveData.txt by ManualySave, DeleteAll and OverwriteLocalSaveFile.
// On disk the JSON is run through DataScrambler, so GetSaveFileAsJson gives the scrambled text and
// DataScrambler(GetSaveFileAsJson()) the plain JSON. The ByteString forms are the protobuf wire encoding
// of the model (message fields: 1 string, 2 int, 3 float, 4 bool entries, each entry {1 key, 2 value}).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Google.Protobuf;
using UnityEngine;

public static class FileBasedPrefs
{
    const string SaveFileName = "saveData.txt";
    // DataScrambler's key: chars 0x80..0xFF flip only the low byte, so text (ASCII or not) stays valid UTF-16.
    const string ScrambleKey = "\u00b7\u00e3\u009d\u00c8\u00f1\u00a6\u0092\u00dc\u00ae";

    static readonly Encoding Utf8 = new UTF8Encoding(false);
    static FileBasedPrefsSaveFileModel cache;
    static string cachePath;
    static DateTime cacheStamp;

    static string SaveFilePath { get { return Path.Combine(Application.persistentDataPath, SaveFileName); } }

    // ----- the file -----
    public static bool DoesSaveFileExist() { return File.Exists(SaveFilePath); }

    /// <summary>Writes the in-memory save to the file; with no file and nothing set there is nothing to write.</summary>
    public static void ManualySave()
    {
        FileBasedPrefsSaveFileModel save = GetSave();
        if (!DoesSaveFileExist() && save.IsEmpty()) return;
        WriteSave(save);
    }

    /// <summary>Clears every key and writes the empty save file.</summary>
    public static void DeleteAll() { WriteSave(new FileBasedPrefsSaveFileModel()); }

    /// <summary>Replaces the save file with this plain JSON (as JsonUtility.ToJson of a model gives it).</summary>
    public static void OverwriteLocalSaveFile(string json)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(SaveFilePath));
        File.WriteAllText(SaveFilePath, DataScrambler(json), Utf8);
        cache = null; // read again (and checked) at the next access
    }

    /// <summary>The save file's text (scrambled JSON); without a file, the in-memory save in that form.</summary>
    public static string GetSaveFileAsJson()
    {
        if (DoesSaveFileExist()) return File.ReadAllText(SaveFilePath, Utf8);
        return DataScrambler(JsonUtility.ToJson(GetSave()));
    }

    /// <summary>Scrambles plain text and unscrambles scrambled text (applying it twice gives the input back).</summary>
    public static string DataScrambler(string data)
    {
        if (string.IsNullOrEmpty(data)) return data;
        char[] chars = data.ToCharArray();
        for (int i = 0; i < chars.Length; i++) chars[i] = (char)(chars[i] ^ ScrambleKey[i % ScrambleKey.Length]);
        return new string(chars);
    }

    // ----- ByteString (protobuf) forms for the cloud copies -----
    public static ByteString GetSaveFileAsJsonToByteString()
    {
        return GetSaveFileAsJsonToByteString(JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(DataScrambler(GetSaveFileAsJson())));
    }

    public static ByteString GetSaveFileAsJsonToByteString(FileBasedPrefsSaveFileModel save)
    {
        save.Normalize();
        using (MemoryStream ms = new MemoryStream())
        {
            CodedOutputStream output = new CodedOutputStream(ms);
            foreach (var e in save.StringData) WriteEntry(output, 1, e.Key, o => o.WriteString(e.Value ?? ""), WireFormat.WireType.LengthDelimited);
            foreach (var e in save.IntData) WriteEntry(output, 2, e.Key, o => o.WriteInt32(e.Value), WireFormat.WireType.Varint);
            foreach (var e in save.FloatData) WriteEntry(output, 3, e.Key, o => o.WriteFloat(e.Value), WireFormat.WireType.Fixed32);
            foreach (var e in save.BoolData) WriteEntry(output, 4, e.Key, o => o.WriteBool(e.Value), WireFormat.WireType.Varint);
            output.Flush();
            return ByteString.CopyFrom(ms.ToArray());
        }
    }

    /// <summary>Reads the protobuf form back; anything else throws InvalidDataException.</summary>
    public static FileBasedPrefsSaveFileModel ByteStringToFileBasedPrefsSaveFileModel(ByteString bytes)
    {
        FileBasedPrefsSaveFileModel save = new FileBasedPrefsSaveFileModel();
        CodedInputStream input = new CodedInputStream(bytes.ToByteArray());
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            int field = WireFormat.GetTagFieldNumber(tag);
            if (field < 1 || field > 4 || WireFormat.GetTagWireType(tag) != WireFormat.WireType.LengthDelimited)
                throw new InvalidDataException("not a save file: field " + field);
            CodedInputStream entry = new CodedInputStream(input.ReadBytes().ToByteArray());
            string key = null;
            object value = null;
            while ((tag = entry.ReadTag()) != 0)
            {
                if (tag == WireFormat.MakeTag(1, WireFormat.WireType.LengthDelimited)) key = entry.ReadString();
                else if (field == 1 && tag == WireFormat.MakeTag(2, WireFormat.WireType.LengthDelimited)) value = entry.ReadString();
                else if (field == 2 && tag == WireFormat.MakeTag(2, WireFormat.WireType.Varint)) value = entry.ReadInt32();
                else if (field == 3 && tag == WireFormat.MakeTag(2, WireFormat.WireType.Fixed32)) value = entry.ReadFloat();
                else if (field == 4 && tag == WireFormat.MakeTag(2, WireFormat.WireType.Varint)) value = entry.ReadBool();
                else throw new InvalidDataException("not a save file entry: tag " + tag);
            }
            if (key == null) throw new InvalidDataException("save file entry without key");
            switch (field)
            {
                case 1: save.Set(save.StringData, key, (string)value ?? ""); break;
                case 2: save.Set(save.IntData, key, value == null ? 0 : (int)value); break;
                case 3: save.Set(save.FloatData, key, value == null ? 0f : (float)value); break;
                default: save.Set(save.BoolData, key, value != null && (bool)value); break;
            }
        }
        return save;
    }

    static void WriteEntry(CodedOutputStream output, int field, string key, Action<CodedOutputStream> writeValue, WireFormat.WireType valueType)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            CodedOutputStream entry = new CodedOutputStream(ms);
            entry.WriteTag(1, WireFormat.WireType.LengthDelimited);
            entry.WriteString(key ?? "");
            entry.WriteTag(2, valueType);
            writeValue(entry);
            entry.Flush();
            output.WriteTag(field, WireFormat.WireType.LengthDelimited);
            output.WriteBytes(ByteString.CopyFrom(ms.ToArray()));
        }
    }

    // ----- typed keys -----
    public static string GetString(string key, string defaultValue = "") { return GetSave().Get(GetSave().StringData, key, defaultValue); }
    public static int GetInt(string key, int defaultValue = 0) { return GetSave().Get(GetSave().IntData, key, defaultValue); }
    public static float GetFloat(string key, float defaultValue = 0f) { return GetSave().Get(GetSave().FloatData, key, defaultValue); }
    public static bool GetBool(string key, bool defaultValue = false) { return GetSave().Get(GetSave().BoolData, key, defaultValue); }

    public static void SetString(string key, string value) { GetSave().Set(GetSave().StringData, key, value); }
    public static void SetInt(string key, int value) { GetSave().Set(GetSave().IntData, key, value); }
    public static void SetFloat(string key, float value) { GetSave().Set(GetSave().FloatData, key, value); }
    public static void SetBool(string key, bool value) { GetSave().Set(GetSave().BoolData, key, value); }

    public static bool HasKey(string key) { return GetSave().GetValueFromKey(key, null) != null; }

    public static void DeleteKey(string key) { GetSave().Remove(key); }

    // ----- the in-memory save, read from the file when the file is new or changed -----
    static FileBasedPrefsSaveFileModel GetSave()
    {
        string path = SaveFilePath;
        bool exists = File.Exists(path);
        DateTime stamp = exists ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
        if (cache == null || cachePath != path || cacheStamp != stamp)
        {
            FileBasedPrefsSaveFileModel save = exists
                ? JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(DataScrambler(File.ReadAllText(path, Utf8)))
                : null;
            cache = save ?? new FileBasedPrefsSaveFileModel();
            cache.Normalize();
            cachePath = path;
            cacheStamp = stamp;
        }
        return cache;
    }

    static void WriteSave(FileBasedPrefsSaveFileModel save)
    {
        string path = SaveFilePath;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, DataScrambler(JsonUtility.ToJson(save)), Utf8);
        cache = save;
        cachePath = path;
        cacheStamp = File.GetLastWriteTimeUtc(path);
    }
}

/// <summary>The save file's content: one list of key/value entries per value type.</summary>
[Serializable]
public class FileBasedPrefsSaveFileModel
{
    [Serializable] public class StringItem { public string Key; public string Value; }
    [Serializable] public class IntItem { public string Key; public int Value; }
    [Serializable] public class FloatItem { public string Key; public float Value; }
    [Serializable] public class BoolItem { public string Key; public bool Value; }

    public List<StringItem> StringData = new List<StringItem>();
    public List<IntItem> IntData = new List<IntItem>();
    public List<FloatItem> FloatData = new List<FloatItem>();
    public List<BoolItem> BoolData = new List<BoolItem>();

    /// <summary>The value stored under key, whatever its type (boxed), or defaultValue.</summary>
    public object GetValueFromKey(string key, object defaultValue)
    {
        Normalize();
        foreach (var e in StringData) if (e.Key == key) return e.Value;
        foreach (var e in IntData) if (e.Key == key) return e.Value;
        foreach (var e in FloatData) if (e.Key == key) return e.Value;
        foreach (var e in BoolData) if (e.Key == key) return e.Value;
        return defaultValue;
    }

    internal bool IsEmpty() { return StringData.Count + IntData.Count + FloatData.Count + BoolData.Count == 0; }

    /// <summary>Lists left out of a JSON text come back empty rather than null.</summary>
    internal void Normalize()
    {
        StringData = StringData ?? new List<StringItem>();
        IntData = IntData ?? new List<IntItem>();
        FloatData = FloatData ?? new List<FloatItem>();
        BoolData = BoolData ?? new List<BoolItem>();
    }

    internal string Get(List<StringItem> list, string key, string defaultValue) { var e = list.Find(x => x.Key == key); return e != null ? e.Value : defaultValue; }
    internal int Get(List<IntItem> list, string key, int defaultValue) { var e = list.Find(x => x.Key == key); return e != null ? e.Value : defaultValue; }
    internal float Get(List<FloatItem> list, string key, float defaultValue) { var e = list.Find(x => x.Key == key); return e != null ? e.Value : defaultValue; }
    internal bool Get(List<BoolItem> list, string key, bool defaultValue) { var e = list.Find(x => x.Key == key); return e != null ? e.Value : defaultValue; }

    internal void Set(List<StringItem> list, string key, string value) { var e = list.Find(x => x.Key == key); if (e == null) list.Add(new StringItem { Key = key, Value = value }); else e.Value = value; }
    internal void Set(List<IntItem> list, string key, int value) { var e = list.Find(x => x.Key == key); if (e == null) list.Add(new IntItem { Key = key, Value = value }); else e.Value = value; }
    internal void Set(List<FloatItem> list, string key, float value) { var e = list.Find(x => x.Key == key); if (e == null) list.Add(new FloatItem { Key = key, Value = value }); else e.Value = value; }
    internal void Set(List<BoolItem> list, string key, bool value) { var e = list.Find(x => x.Key == key); if (e == null) list.Add(new BoolItem { Key = key, Value = value }); else e.Value = value; }

    internal void Remove(string key)
    {
        StringData.RemoveAll(x => x.Key == key);
        IntData.RemoveAll(x => x.Key == key);
        FloatData.RemoveAll(x => x.Key == key);
        BoolData.RemoveAll(x => x.Key == key);
    }
}
