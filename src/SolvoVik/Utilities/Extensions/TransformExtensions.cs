using UnityEngine;

namespace SolvoVik.Utilities.Extensions
{
    public static class TransformExtensions
    {
        /// <summary>
        /// The first descendant at any depth with that name, or null.
        /// </summary>
        public static Transform FindGrandChild(this Transform parent, string name)
        {
            foreach (Transform child in parent)
            {
                if (child.name == name) { return child; }
                Transform found = child.FindGrandChild(name);
                if (null != found) { return found; }
            }
            return null;
        }
    }
}
