/*
 * Names two target platforms; MOBILE, value zero, is the default.
 */
using UnityEngine;

namespace SolvoVik.Utilities.MultiPlatform
{
    public enum EnumPlatform
    {
        MOBILE,
        PC
    }
}
