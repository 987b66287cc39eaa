/*
 * Base component that looks up its own Transform and GameObject once and keeps them, so subclasses
 * can read them through cacheTrans and cacheGameObj.
 */
using UnityEngine;
public class TSBehaviour : MonoBehaviour
{
    protected Transform _Transform;
    protected GameObject _GameObject;
    public Transform cacheTrans
    {
        get
        {
            // The first read fills the field, and later reads return the kept reference.
            if (null == _Transform)
            {
                _Transform = transform;
            }
            return _Transform;
        }
    }

    public GameObject cacheGameObj
    {
        get
        {
            if (null == _GameObject)
            {
                _GameObject = gameObject;
            }
            return _GameObject;
        }
    }
}
