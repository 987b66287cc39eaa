/*
 * Replays an ambient clip with random gaps by polling the audio source on each physics step.
 */
using UnityEngine;
using System;

public class AudioSpaceAmbient : MonoBehaviour {

    public UnityEngine.AudioSource sfxAudioSource;

	public float delayMax;
	public float delayMin;

	public float delay;

	void Start () {
		
	}
	
	void FixedUpdate () {
		Loop();
	}

	void Loop()
	{
		if ( !sfxAudioSource.isPlaying )
		{
			sfxAudioSource.PlayDelayed(delay);
			// The new delay is rolled after playback is scheduled, so the first play uses the
			// delay set in the Inspector.
			delay = UnityEngine.Random.Range(delayMin, delayMax);
		}
	}

}
