/*
 * Unity component holding three public AudioSource references, each null until assigned, with no
 * behavior.
 */
using UnityEngine;
using TypeSafe;

namespace SolvoVik.Utilities.Audio
{
	public class AudioManager : MonoBehaviour
	{
		public AudioSource sfxAudioSource = null;
		public AudioSource sfxLoopAudioSource = null;
		public AudioSource bgmAudioSource = null;
	}
}
