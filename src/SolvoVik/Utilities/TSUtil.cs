/*
 * Helpers for Unity scripts: placing prefab copies under a parent, coroutines that run a callback
 * after a wait, and reading hex text as a Color. The Instantiate overloads build on each other:
 * InstantiateForUGUI calls the four-argument one, which calls the two-argument one.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace SolvoVik.Utilities
{
    public static class TSUtil
    {
        public static GameObject Instantiate(GameObject prefab, Transform parent)
        {
            // Passing false for worldPositionStays keeps the prefab's local values relative to
            // parent, not its world placement.
            return UnityEngine.Object.Instantiate(prefab, parent, false);
        }

        /// <summary>
        /// Under parent, with the local position and scale reset when asked.
        /// </summary>
        public static GameObject Instantiate(GameObject prefab, Transform parent, bool resetPosition, bool resetScale)
        {
            GameObject instance = Instantiate(prefab, parent);
            if (resetPosition) { instance.transform.localPosition = Vector3.zero; }
            if (resetScale) { instance.transform.localScale = Vector3.one; }
            return instance;
        }

        /// <summary>
        /// A UI element under parent keeps its own layout values and a scale of one.
        /// </summary>
        public static GameObject InstantiateForUGUI(GameObject prefab, Transform parent)
        {
            return Instantiate(prefab, parent, false, true);
        }

        /// <summary>
        /// These enumerators do nothing until started with StartCoroutine; each runs its callback
        /// once, after the wait.
        /// </summary>
        public static IEnumerator WaitForSeconds(float seconds, Action callback)
        {
            yield return new WaitForSeconds(seconds);
            callback();
        }

        public static IEnumerator WaitForNextFrame(Action callback)
        {
            // Yielding null resumes on the next frame's update.
            yield return null;
            callback();
        }

        public static IEnumerator WaitForEndOfFrame(Action callback)
        {
            yield return new WaitForEndOfFrame();
            callback();
        }

        /// <summary>
        /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'.
        /// </summary>
        public static Color HexToColor(string hex)
        {
            hex = hex.TrimStart('#');
            // For example, "#FF8000" gives r 1, g 128/255 ≈ 0.502, b 0 and a 1; fewer than six
            // digits throws in Substring.
            float r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
            float g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
            float b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
            // Alpha is read only from eight or more digits, so seven digits still give an alpha of
            // 1.
            float a = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f : 1f;
            return new Color(r, g, b, a);
        }
    }
}
