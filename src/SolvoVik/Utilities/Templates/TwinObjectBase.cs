/*
 * Empty non-generic base class that gives every TwinObject form one common type.
 */
namespace SolvoVik.Utilities.Templates
{
    public class TwinObjectBase
    {
    }
}
