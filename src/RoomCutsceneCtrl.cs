/*
 * Plays a room cutscene chosen by an enum value with the camera group switched off, switching it
 * back on in the completion delegate before the caller's callback runs, which may be null.
 */
using System.Linq;

using CinemaDirector;

using UnityEngine;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;

public class RoomCutsceneCtrl : CutsceneController {

	public void PlayRoomCutscene(EnumRoomCutscene effect, System.Action callback) {
		TSRootBehaviour<CameraGroupController>.Instance.EnableCameras(false);

		// cutscene will be play by index
		PlayCutscene((int)effect, delegate {
			TSRootBehaviour<CameraGroupController>.Instance.EnableCameras (true);
			if (callback != null) callback ();
		});
	}

	#region Editor Tools

	[ContextMenu("Collect Cutscenes")]
	void CollectCutsceneListInChildren() {
		// Fills the list in the order GetComponentsInChildren returns, so which enum value plays
		// which cutscene depends on the child order.
		cutscenes = GetComponentsInChildren<CinemaDirector.Cutscene>().ToList();

		Debug.Log("Collect cutscene end");
	}

	#endregion

}
