using System.Collections.Generic;
using UnityEngine;

namespace SolvoVik.Utilities.ObjectPools
{
    /// <summary>
    /// Copies of one prefab, made under the pool as they are needed. A user may move a copy
    /// elsewhere; deactivating it gives it back to the pool.
    /// </summary>
    public class ObjectPool : MonoBehaviour
    {
        public GameObject poolPrefab;

        List<GameObject> poolObjects = new List<GameObject>();

        /// <summary>
        /// An inactive copy, or a new one when every copy is in use; the caller activates it.
        /// </summary>
        public GameObject GetPoolObject()
        {
            for (int i = 0; i < poolObjects.Count; i++)
            {
                // A copy destroyed along with the object it was moved under is skipped.
                if (null != poolObjects[i] && !poolObjects[i].activeSelf)
                {
                    return poolObjects[i];
                }
            }

            GameObject poolObject = Instantiate(poolPrefab, transform);
            poolObject.SetActive(false);
            poolObjects.Add(poolObject);
            return poolObject;
        }
    }
}
