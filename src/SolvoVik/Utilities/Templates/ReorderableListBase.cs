/*
 * Non-generic base class holding an element height offset for ReorderableList<T>.
 */
namespace SolvoVik.Utilities.Templates
{
    public class ReorderableListBase
    {
        public float elementHeightOffset;
    }
}
