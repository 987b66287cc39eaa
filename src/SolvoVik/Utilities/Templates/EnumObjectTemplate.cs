/*
 * Generic pair storing a T key beside a U item.
 */
namespace SolvoVik.Utilities.Templates
{
    public class EnumObjectTemplate<T, U>
    {
        public T type;
        public U item;
    }
}
