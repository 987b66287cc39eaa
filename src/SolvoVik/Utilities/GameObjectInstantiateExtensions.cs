using UnityEngine;

namespace SolvoVik.Utilities
{
    public static class GameObjectInstantiateExtensions
    {
        /// <summary>
        /// An instance of the prefab under parent, as TSUtil.Instantiate makes it.
        /// </summary>
        public static GameObject Instantiate(this GameObject prefab, Transform parent, bool resetPosition, bool resetScale)
        {
            return TSUtil.Instantiate(prefab, parent, resetPosition, resetScale);
        }
    }
}
