/// <summary>
/// A behaviour that stands once in a scene and is reached through Instance. The instance is
/// looked up in the loaded scenes on first access, and again once the scene that held it is gone.
/// </summary>
using UnityEngine;

public class TSRootBehaviour<T> : TSBaseBehaviour where T : UnityEngine.MonoBehaviour
{
    static T _Instance;

    public static T Instance
    {
        get
        {
            if (null == _Instance)
            {
                _Instance = FindObjectOfType<T>();
            }
            return _Instance;
        }
    }
}
