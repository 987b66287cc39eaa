using UnityEngine;

namespace SolvoVik.Utilities
{

    /// <summary>
    /// Marks this object as the one the Scene view selects when any of its children are clicked.
    /// </summary>
    [SelectionBase]
    public class SelectableRoot : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }
    }
}
