using UnityEngine;

/// <summary>
/// The hero or the heroine in the room: plays the animations that story rows name.
/// </summary>
public class AvatarController : TSBaseBehaviour {

	public Animator animator;

	/// <summary>
	/// Plays the animation by its Animator trigger; a row that names none leaves the avatar as it is.
	/// </summary>
	public void PlayAni(string aniName) {
		if (string.IsNullOrEmpty(aniName)) {
			return;
		}
		animator.SetTrigger(aniName);
	}
}
