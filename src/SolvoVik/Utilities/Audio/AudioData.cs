using UnityEngine;
using TypeSafe;

namespace SolvoVik.Utilities.Audio
{
	/// <summary>
	/// Data struct to store audio data
	/// </summary>
	[System.Serializable]
	public struct AudioData
	{
		public AudioCallType type;
		public AudioClip clip;

		/// <summary>
		/// Clip starts null; assign it before playing, since only the type is set.
		/// </summary>
		public AudioData(AudioCallType setType)
		{
			type = setType;
			clip = null;
		}
	}
}
