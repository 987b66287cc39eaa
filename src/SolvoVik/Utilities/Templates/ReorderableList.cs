/*
 * Generic list of items that inherits an element height offset from ReorderableListBase.
 */
using System.Collections.Generic;

namespace SolvoVik.Utilities.Templates
{
    public class ReorderableList<T>
        : ReorderableListBase
    {
        public List<T> items;
    }
}
