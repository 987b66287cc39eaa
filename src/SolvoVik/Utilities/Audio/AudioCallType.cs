/*
 * Enumerates two audio sample types; MAX equals their count, two.
 */
namespace SolvoVik.Utilities.Audio
{
	public enum AudioCallType
	{
		Sample_0 = 0,
		Sample_1 = 1,
		MAX = 2,
	}
}
