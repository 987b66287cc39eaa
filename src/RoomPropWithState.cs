/*
 * Picks a room prop's story id from its object name and the room's voltage state, then plays that
 * story on click. Missing or empty story data ends the click silently. Otherwise it marks the prop
 * tutorial done, sends analytics and blocks camera movement until the story check's callback.
 */
using System.Collections.Generic;

using UnityEngine;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;
using SolvoVik.Utilities.Attributes;

public class RoomPropWithState : RoomPropBase {

	protected override void OnPropClick (GameObject obj) {
		List<StoryReportData> storyDatas = null;

		if( Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.ALERT ) {
			// In ALERT the story id becomes the object name plus "_Alert"; out of it, the object name.
			storyId = name + "_Alert";
			// storyId is overwritten on every click, so it always reflects the latest state.
			storyDatas = Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(storyId);
		} else {
			storyId = name;
			storyDatas = Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(storyId);
		}

		// Returns before the tutorial is marked done, so an empty story leaves it pending.
		if (storyDatas == null || storyDatas.Count == 0) return;

		DoneRoomPropTutorial ();

		Singleton<AnalyticManager>.Instance.SendRoomProp (storyId);

		TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;

		TSRootBehaviour<GameController>.Instance.CheckStoryProgress (storyId, () => {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;

			Singleton<SocialController>.Instance.ReportPropInspect(storyId);
		}, false);

	}

}
