// Engine stand-in: UnityEngine.Resources and TextAsset: text files under Resources/ beside the game's assembly, objects the host registers, and blank placeholders with the asked name for art that no file holds.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
  public class TextAsset : Object
  {
    internal string m_Text;
    internal byte[] m_Bytes;

    public string text { get { return m_Text; } }

    public byte[] bytes { get { return m_Bytes; } }
  }

  public sealed class Resources
  {
    static readonly string[] textExtensions = { ".txt", ".json", ".csv", ".tsv", ".xml", ".bytes", "" };
    internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
    static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

    internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

    public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

    public static Object Load(string path) { return Load(path, typeof(Object)); }

    public static Object Load(string path, Type systemTypeInstance)
    {
      Object found;
      if (registered.TryGetValue(path, out found) && found != null && systemTypeInstance.IsInstanceOfType(found)) return found;
      if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
      {
        foreach (string extension in textExtensions)
        {
          string file = Path.Combine(Folder, path + extension);
          if (!File.Exists(file)) continue;
          byte[] bytes = File.ReadAllBytes(file);
          return new TextAsset { name = Path.GetFileName(path), m_Bytes = bytes, m_Text = File.ReadAllText(file) };
        }
      }
      // Where no registered object or file matches, this returns a blank placeholder of the asked
      // type; Unity returns null instead.
      if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset) || systemTypeInstance.IsAbstract) return null;
      if (!placeholders.TryGetValue((path, systemTypeInstance), out found))
      {
        string assetName = Path.GetFileName(path);
        found = systemTypeInstance == typeof(GameObject)
          ? Engine.BuildAsset(() => new GameObject(assetName))
          : (Object)Activator.CreateInstance(systemTypeInstance, true);
        found.name = assetName;
        placeholders[(path, systemTypeInstance)] = found;
      }
      return found;
    }

    /// <summary>
    /// Always empty here, unlike Unity, which loads every asset under the path.
    /// </summary>
    public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }

    /// <summary>
    /// Does nothing here; Unity unloads the asset from memory.
    /// </summary>
    public static void UnloadAsset(Object assetToUnload) { }

    public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_IsDone = true, m_Progress = 1f }; }
  }
}
