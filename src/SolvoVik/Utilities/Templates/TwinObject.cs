/*
 * Pairs a value of type T in the type field with a value of type U in the item field.
 */
namespace SolvoVik.Utilities.Templates
{
    public class TwinObject<T, U>
        : TwinObjectBase
    {

        public T type;
        public U item;
    }
}
