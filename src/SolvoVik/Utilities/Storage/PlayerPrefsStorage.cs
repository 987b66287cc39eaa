/*
 * Implements IStorage on top of Unity PlayerPrefs with explicit interface members, so its methods
 * can be called only through an IStorage reference; Save writes pending changes to disk.
 */
using UnityEngine;

namespace SolvoVik.Utilities.Storage
{
    /// <summary>
    /// PlayerPrefs保存機能.
    /// </summary>
    public class PlayerPrefsStorage : IStorage
    {
        void IStorage.SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        string IStorage.GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }  

        void IStorage.Save()
        {
            PlayerPrefs.Save();
        }
    }
}
