/*
 * Caches a tile's Animator and the BoxCollider on a child found as "BlackLight", and fires
 * animator triggers by enum name or string, doing nothing when no Animator exists.
 */
using UnityEngine;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;
using SolvoVik.Utilities.Extensions;

public class RoomTileBase_AniState : MonoBehaviour {

	[ReadOnly]
	public Animator animator;

	[ReadOnly]
	public BoxCollider roomCollider;

	void Awake() {
		animator = GetComponent<Animator> ();

		var blackLight = transform.FindGrandChild ("BlackLight");
		if (null != blackLight) {
			roomCollider = blackLight.GetComponent<BoxCollider> ();
		}
	}

	public void ShowRoomAnimation(EnumRoomAni ani) {
		if (animator == null) {
			return;
		}

		// The trigger name is the enum member's name, so Animator parameters must match it
		// exactly.
		animator.SetTrigger (ani.ToString ());
	}

	public void ShowRoomAnimation(string animation) {
		if (animator == null) {
			return;
		}

		animator.SetTrigger (animation);
	}
}
