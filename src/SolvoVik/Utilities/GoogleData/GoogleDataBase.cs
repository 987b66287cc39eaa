using System.Collections.Generic;
using UnityEngine;

namespace SolvoVik.Utilities.GoogleData
{
    /// <summary>
    /// A data sheet: its rows, one T a row, in the sheet's order.
    /// </summary>
    public class GoogleDataBase<T> : ScriptableObject
    {
        public List<T> datas = new List<T>();
    }
}
