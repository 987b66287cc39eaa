using UnityEngine;

namespace SolvoVik.Utilities.Audio
{
	/// <summary>
	/// A clip table: one entry per AudioCallType, in the enum's order, so an entry is found by
	/// its type's value.
	/// </summary>
	public class AudioDataBase<T> : MonoBehaviour
	{
		public T[] datas;
	}
}
