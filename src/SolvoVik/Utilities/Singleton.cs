using UnityEngine;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// A service that lives once for the whole run: Instance finds it in the loaded scenes, or
    /// makes it on a new game object that survives scene loads.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T _Instance;

        /// <summary>
        /// Whether the instance exists, so teardown code can leave it alone instead of making a
        /// new one through Instance.
        /// </summary>
        public static bool applicationIsInstance
        {
            get { return null != _Instance; }
        }

        public static T Instance
        {
            get
            {
                if (null == _Instance)
                {
                    _Instance = FindObjectOfType<T>();
                    if (null == _Instance)
                    {
                        GameObject singleton = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(singleton);
                        _Instance = singleton.AddComponent<T>();
                    }
                }
                return _Instance;
            }
        }
    }
}
