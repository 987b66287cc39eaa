using Newtonsoft.Json;
using UnityEngine;

namespace SolvoVik.Utilities.GoogleData
{
    /// <summary>
    /// Sits on the data prefab and reads the data sheets: each sheet is exported as a file under
    /// Resources/GoogleData/, named like the sheet.
    /// </summary>
    public class GoogleDataManager : MonoBehaviour
    {
        const string sheetFolder = "GoogleData/";

        /// <summary>
        /// A new view filled from the sheet's JSON, which holds the view's fields ({"datas": [...]}).
        /// A missing sheet is logged and gives an empty view.
        /// </summary>
        public static T LoadSheet<T>(string sheetName) where T : ScriptableObject
        {
            T view = ScriptableObject.CreateInstance<T>();
            view.name = sheetName;
            string text = ReadSheet(sheetName);
            if (null != text)
            {
                JsonConvert.PopulateObject(text, view);
            }
            return view;
        }

        /// <summary>
        /// The sheet's text, or null when the sheet is missing.
        /// </summary>
        public static string ReadSheet(string sheetName)
        {
            TextAsset sheet = Resources.Load<TextAsset>(sheetFolder + sheetName);
            if (null == sheet)
            {
                Debug.LogError("GoogleDataManager no find sheet: " + sheetName);
                return null;
            }
            return sheet.text;
        }
    }
}
