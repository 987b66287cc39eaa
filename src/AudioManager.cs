/*
 * Holds three Inspector-assigned audio sources: one-shot effects, looping effects and background
 * music.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public UnityEngine.AudioSource sfxAudioSource;
    public UnityEngine.AudioSource sfxLoopAudioSource;
    public UnityEngine.AudioSource bgmAudioSource;

}
