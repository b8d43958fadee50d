using System.IO;
using UnityEngine;
public class MyPlayerfabsToJson
{
    /// <summary>
    /// Each key maps to persistentDataPath + key + ".Json"; no separator is added, so key should
    /// start with one.
    /// </summary>
    public static string GetString(string key)
    {
        string result = string.Empty;
        // Throws if the file is absent; check HasKey first.
        StreamReader reader = new StreamReader(Application.persistentDataPath + string.Empty + key + ".Json");
        result = reader.ReadToEnd();
        reader.Close();
        reader.Dispose();
        return result;
    }
    public static void SetString(string key, string value)
    {
        FileInfo info = new FileInfo(Application.persistentDataPath + string.Empty + key + ".Json");
        // CreateText overwrites any existing file for the key.
        StreamWriter writer = info.CreateText();
        writer.Write(value);
        writer.Close();
        writer.Dispose();
    }
    public static bool HasKey(string key)
    {
        bool result = false;
        string path = Application.persistentDataPath + string.Empty + key + ".Json";
        if (File.Exists(path)) return true;
        return result;
    }
    public static void DeleteKey(string key)
    {
        string path = Application.persistentDataPath + string.Empty + key + ".Json";
        // Missing files are ignored.
        if (File.Exists(path)) File.Delete(path);
    }
}
