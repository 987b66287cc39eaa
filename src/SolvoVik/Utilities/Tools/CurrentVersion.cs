/*
 * Holds the bundle version, a display version and an expansion-file flag as static read-only
 * values.
 */
using UnityEngine;

namespace SolvoVik.Utilities.Tools
{
    public static class CurrentVersion
    {
        // This is just the bundle version.
        public static readonly string bundleVersion = "2.9.0";
        public static readonly string displayVersion = "2.9.0.gp";
        public static readonly bool enableExpansionFiles = true;
    }
}
