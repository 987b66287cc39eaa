/*
 * Tracks one target-panel item's lock animation and reports through isReady when the item has
 * settled; the target controller polls this flag.
 */
using SolvoVik.Utilities.Animation;
using UnityEngine;
using UnityEngine.UI;

public class UISpaceHUDTargetItemBase : MonoBehaviour {
	public EnumTargetDashboard dashboardType;
	public Animator animator;
	[HideInInspector]public bool isLock = false;
	[HideInInspector]public bool isShowUnlock = false;
	[HideInInspector]public bool isReady = false;

	private readonly string animatorLocked = "LOCKED";
	private readonly string animatorUnlock = "UNLOCK";

	void OnEnable() {
		StandardStateMachine smb = animator.GetBehaviour<StandardStateMachine>();
		smb.onStateEnter = OnSMEnter;
		// isShowUnlock takes priority. It plays LOCKED then UNLOCK and holds isReady false until
		// the animator enters NO MISSION. A plainly locked or unlocked item is ready at once.
		if (isShowUnlock) {
			animator.SetTrigger(animatorLocked);
			animator.SetTrigger(animatorUnlock);
			isShowUnlock = false;
			isReady = false;
		} else if (isLock) {
			animator.SetTrigger(animatorLocked);
			isReady = true;
		} else {
			isReady = true;
		}
	}

	void OnSMEnter(AnimatorStateInfo info) {
		if (info.IsName("NO MISSION")) {
			isReady = true;
		}
	}
}
