// Stand-in for the TypeSafe runtime's resource entry: Load goes through Resources.Load with the entry's path; Unload lets the loaded asset go.
using UnityEngine;

namespace TypeSafe
{
  public sealed class Resource<T> where T : Object
  {
    /// <summary>The path under Resources/, without extension.</summary>
    readonly string path;
    T loaded;

    public Resource(string path)
    {
      this.path = path;
    }

    public T Load()
    {
      loaded = Resources.Load<T>(path);
      return loaded;
    }

    public void Unload()
    {
      if (loaded != null) Resources.UnloadAsset(loaded);
      loaded = null;
    }
  }
}
