// Engine stand-in: UnityEngine.PlayerPrefs: kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
  public sealed class PlayerPrefs
  {
    const string FileName = "PlayerPrefs.json";
    static Dictionary<string, object> prefs;
    static string loadedFrom;

    static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

    static Dictionary<string, object> Prefs
    {
      get
      {
        string path = FilePath;
        if (prefs == null || loadedFrom != path)
        {
          loadedFrom = path;
          prefs = File.Exists(path)
            ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path))
            : new Dictionary<string, object>();
        }
        return prefs;
      }
    }

    /// <summary>
    /// Only this call writes the file here; Unity also writes the prefs to disk when the
    /// application quits.
    /// </summary>
    public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented)); }

    public static void DeleteAll() { Prefs.Clear(); }

    public static void DeleteKey(string key) { Prefs.Remove(key); }

    public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

    public static void SetInt(string key, int value) { Prefs[key] = (long)value; }

    public static void SetFloat(string key, float value) { Prefs[key] = (double)value; }

    public static void SetString(string key, string value) { Prefs[key] = value; }

    public static int GetInt(string key) { return GetInt(key, 0); }

    public static int GetInt(string key, int defaultValue)
    {
      object value;
      return Prefs.TryGetValue(key, out value) && value is long ? (int)(long)value : defaultValue;
    }

    public static float GetFloat(string key) { return GetFloat(key, 0f); }

    public static float GetFloat(string key, float defaultValue)
    {
      object value;
      return Prefs.TryGetValue(key, out value) && value is double ? (float)(double)value : defaultValue;
    }

    public static string GetString(string key) { return GetString(key, string.Empty); }

    public static string GetString(string key, string defaultValue)
    {
      object value;
      return Prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
    }

    /// <summary>Forgets what was read, so the next call reads the file again (a new run).</summary>
    internal static void Unload() { prefs = null; }
  }
}
