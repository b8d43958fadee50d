/*
 * Stores string values as text files, one per key, at Application.persistentDataPath followed by
 * the key and ".Json". All four methods build the same path, so a value written by SetString is
 * found by HasKey, GetString and DeleteKey.
 */
using System.IO;
using UnityEngine;
public class MyPlayerfabsToJson
{
    public static string GetString(string key)
    {
        // Throws if no file exists for the key, so callers check HasKey first.
        StreamReader reader = new StreamReader(Application.persistentDataPath + key + ".Json");
        string result = reader.ReadToEnd();
        reader.Close();
        reader.Dispose();
        return result;
    }
    public static void SetString(string key, string value)
    {
        FileInfo info = new FileInfo(Application.persistentDataPath + key + ".Json");
        StreamWriter writer = info.CreateText();
        writer.Write(value);
        writer.Close();
        writer.Dispose();
    }
    public static bool HasKey(string key)
    {
        string path = Application.persistentDataPath + key + ".Json";
        return File.Exists(path);
    }
    public static void DeleteKey(string key)
    {
        string path = Application.persistentDataPath + key + ".Json";
        if (File.Exists(path)) File.Delete(path);
    }
}
