using UnityEngine;

/// <summary>
/// A behaviour that lives once for the whole run: Instance finds it in the loaded scenes, or
/// makes it on a new game object. The subclass keeps it across scene loads.
/// </summary>
public class TSSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _Instance;

    /// <summary>
    /// Set once the application quits, so that teardown code leaves the instance alone.
    /// </summary>
    public static bool applicationIsQuitting { get; private set; }

    public static T Instance
    {
        get
        {
            if (null == _Instance)
            {
                _Instance = FindObjectOfType<T>();
                if (null == _Instance)
                {
                    _Instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return _Instance;
        }
    }

    void OnApplicationQuit()
    {
        applicationIsQuitting = true;
    }
}
