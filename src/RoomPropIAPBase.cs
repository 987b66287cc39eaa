/*
 * Runs a room prop tied to an in-app product. ResetObjectStatus looks up the product for iapId,
 * asks the save data whether it is owned, and toggles the unlocked and locked objects. The isLock
 * flag that sets then drives the click: which story id is shown and whether the paywall opens
 * afterwards.
 */
using UnityEngine;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;
using SolvoVik.Utilities.Attributes;

public class RoomPropIAPBase : RoomPropBase {

	public GameObject unlockObj;

	[Header("Lock")]
	public string lockStoryId;
	public GameObject lockObj;

	[Header("PayWall")]
	public string iapId;
	/// <summary>
	/// Stays false when ResetObjectStatus returns early on missing data or a failed parse.
	/// </summary>
	bool isLock;

	protected override void Init () {
		base.Init ();

		ResetObjectStatus ();
	}

	public void ResetObjectStatus() {
		var iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPDataById(iapId);
		if (iapData == null) {
			Debug.LogError("RoomPropIAPBase iapData null: " + iapId);
			return;
		}

		var product = EnumProduct.MAX;

		try {
			// Enum.Parse throws when product_0 names no EnumProduct member, which the catch turns
			// into a logged early return.
			product = (EnumProduct)System.Enum.Parse (typeof(EnumProduct), iapData.product_0);
		} catch {
			Debug.LogError ("RoomPropIAPBase product Convert Fail: " + iapId);
			return;
		}

		var isShow = false;
		if( Singleton<SaveInfoManager>.Instance.CheckProduct(product, out isShow) ) {
			isLock = false;

			// When owned, the out value also decides whether the whole prop stays active.
			gameObject.SetActive(isShow);
			unlockObj.SetActive(true);
			lockObj.SetActive(false);
		} else {
			isLock = true;

			unlockObj.SetActive(false);
			lockObj.SetActive(true);
		}
	}

	protected override void OnPropClick (GameObject obj) {
		var iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPDataById (iapId);
		if (iapData == null) {
			Debug.LogError ("RoomPropIAPBase iapData null: " + iapId);
			return;
		}

		var showStoryId = string.Empty;

		if (!isLock) {
			showStoryId = storyId;
		} else {
			showStoryId = lockStoryId;
		}

		DoneRoomPropTutorial ();

		Singleton<AnalyticManager>.Instance.SendRoomPropIAP (showStoryId);

		var storyDatas = Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(showStoryId);
		// Only a locked prop opens the unlock panel; an unlocked prop with no story data does
		// nothing here beyond the tutorial and analytics steps.
		System.Action showPaywall = delegate {
			if (isLock) {
				TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
				TSRootBehaviour<UIRootController>.Instance.unlockCtrl.Show (iapId, iapData.directBuy_Content, showStoryId, () => {
					TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;
				});	
			}
		};
			
		// Without story data the paywall comes at once; otherwise it waits until the story check
		// finishes and the inspection is reported.
		if (storyDatas == null || storyDatas.Count == 0) {
			showPaywall ();
		} else {
			TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = false;
			TSRootBehaviour<GameController>.Instance.CheckStoryProgress (showStoryId, () => {
				TSRootBehaviour<GameController>.Instance.roomCtrl.canMoveCamera = true;

				Singleton<SocialController>.Instance.ReportPropInspect(showStoryId);
				showPaywall ();
			}, false);	
		}
	}
}
