/*
 * Starts the attached particle system when asked to show it and stops it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStarHintController : MonoBehaviour {

	public ParticleSystem particleSys;

	public void PlayParticle(bool isShow) {
		if (isShow) {
			particleSys.Play();
		} else {
			particleSys.Stop();
		}
	}

}
