/*
 * Makes a room prop react to touch by shrinking back from an enlarged scale, and on click opens
 * the about-us panel. While the panel is open, camera movement and the room HUD are off. Its close
 * callback turns both back on, passing the collection check to the HUD.
 */
using UnityEngine;

using DG.Tweening;

using SolvoVik.Utilities;

public class RoomPropAboutUs : MonoBehaviour {

	public float touchScaleRate = 1.1f; 

	void Awake() {
		EventTriggerListener.Get (this.gameObject).onClick = OnPropClick;
		EventTriggerListener.Get (this.gameObject).onDown = OnPropDown;
	}

	void OnPropDown(GameObject obj) {
		var originScale = transform.localScale; 
		var onClickScale = originScale * touchScaleRate;

		// From() starts the tween at the enlarged scale and ends at the current one, so a rate of
		// 1.1 on scale 1 pops to 1.1 and settles back in 0.15 seconds.
		transform.DOScale(onClickScale, 0.15f).From();
	}

	void OnPropClick(GameObject obj) {
		Singleton<AnalyticManager>.Instance.SendAboutUsBtn ();

		TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
		TSRootBehaviour<UIRootController>.Instance.ShowRoomHUD (false, false, false);
		TSRootBehaviour<UIRootController>.Instance.aboutUsCtrl.Show (true, () => {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;

			TSRootBehaviour<UIRootController>.Instance.ShowRoomHUD (true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew(), false);
		});
	}
}
