/*
 * Shows a three-way choice (free, unlock, redeem) and, once the player settles, runs the caller's
 * callback and destroys itself. Show stores the callback, clears the processing flag, activates
 * the object, pushes the controller selection state and focuses the unlock button. End pops that
 * state, calls the callback and destroys the object. One processing flag gates all three button
 * handlers so only one action runs at a time, and OnProcessed clears it when an action returns
 * without closing the screen. Redeem runs a confirm-input dialog and then
 * ProductManager.SendRedeemCode, while unlock hands off to shopCtrl.
 */
#define DEF_DISABLE_DEBUGLOG

using SolvoVik.Utilities;
using SolvoVik.Utilities.UGUI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI選擇
/// </summary>
public class UISelectController : MonoBehaviour
{
    // Btn
    public GameObject freeBtn;
    /// <summary>
    /// Gets the initial controller focus in Show.
    /// </summary>
    public GameObject unlockBtn;
    public GameObject redeemBtn;
    /// <summary>
    /// Shown while a redeem code request is in flight and hidden again on success or failure.
    /// </summary>
    public GameObject connectBlock;

    /// <summary>
    /// Set by Show and invoked by End just before the object is destroyed; null is allowed and
    /// simply skipped.
    /// </summary>
    private System.Action closeCallback;

    /// <summary>
    /// Set by a button press and cleared by OnProcessed. While it is true, every button handler
    /// returns at once, so a repeated click or submit cannot start a second action.
    /// </summary>
    private bool processing = false;

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        // Each button's click and submit go to the same handler, so a pointer press and a
        // controller confirm take the same path.
        SolvoVik.Utilities.EventTriggerListener.Get(freeBtn).onClick = OnFreeBtnClick;
        SolvoVik.Utilities.EventTriggerListener.Get(unlockBtn).onClick = OnUnlockBtnClick;
        SolvoVik.Utilities.EventTriggerListener.Get(redeemBtn).onClick = OnRedeemBtnClick;

        SolvoVik.Utilities.EventTriggerListener.Get(freeBtn).onSubmit = OnFreeBtnClick;
        SolvoVik.Utilities.EventTriggerListener.Get(unlockBtn).onSubmit = OnUnlockBtnClick;
        SolvoVik.Utilities.EventTriggerListener.Get(redeemBtn).onSubmit = OnRedeemBtnClick;
    }

    /// <summary>
    /// 顯示
    /// </summary>
    public void Show(System.Action callback)
    {
        closeCallback = callback;
        // Cleared on each Show so the buttons respond from the start.
        processing = false;

        gameObject.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(GetComponent<Animator>());

        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendUISelectEnter();

        ShowConnectBlock(false);
        // The push here is paired with the PopSelectObject in End, and it comes before unlockBtn
        // is made the selected object.
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.PushSelectObject();
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.SetSelectObject(unlockBtn);
    }

    /// <summary>
    /// 結束
    /// </summary>
    private void End()
    {
        // The pop runs before the callback, undoing the push made in Show.
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.PopSelectObject();
        if (null != closeCallback)
        {
            closeCallback();
        }

        // The instance is destroyed after closing, so a later Show needs a fresh instance.
        Destroy(gameObject);
    }

    /// <summary>
    /// 顯示連線Block中
    /// </summary>
    private void ShowConnectBlock(bool isShow)
    {
        connectBlock.SetActive(isShow);
    }

    /// <summary>
    /// Btn REDEEM Click
    /// </summary>
    private void OnRedeemBtnClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }
        processing = true;

        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendSelectRedeemBtn();

        // Moves the notification controller to the end of its sibling list and keeps its old
        // index. Every exit path restores that index: cancel here, success in OnRedeemSuccess and
        // failure in OnRedeemFailed.
        int oldIndex = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        // Controller navigation on this screen is turned off while the dialog is open and turned
        // back on first thing in the dialog's callback.
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable(gameObject, false);
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirmInput(ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, ConstValue.LOCKEY_INPUT_REDEEM, (isYes, code) =>
        {
            SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable(gameObject, true);
            SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendSelectRedeemConfirm(isYes);
            if (isYes)
            {
                // An empty code is treated as a failure without any request being sent, so the
                // player sees the retry message.
                if (string.IsNullOrEmpty(code))
                {
                    OnRedeemFailed(oldIndex);
                }
                else
                {
                    // The block stays up until OnRedeemSuccess or OnRedeemFailed hides it.
                    ShowConnectBlock(true);
                    ProductManager.SendRedeemCode(code,
                        (result) =>
                        {
                            OnRedeemSuccess(result, oldIndex);
                        },
                        () =>
                        {
                            OnRedeemFailed(oldIndex);
                        }
                        );
                }
            }
            else
            {
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);
                // A cancel only releases the processing flag, and the screen stays open.
                OnProcessed();
            }
        });
    }

    /// <summary>
    /// Redeem 成功
    /// </summary>
    private void OnRedeemSuccess(RedeemResult result, int oldIndex)
    {
        // 記錄使用信標
        for (int ii = 0; ii < result.Items.Count; ++ii)
        {
            string _productName = result.Items[ii];

            SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendSelectRedeemSuccess(_productName);

            ProductManager.SaveProductByProductName(_productName);
        }

        // The game is saved once, after every redeemed item has been recorded.
        SolvoVik.Utilities.Singleton<SaveInfoManager>.Instance.SaveGame();
        ShowConnectBlock(false);

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_SUCCESS), () =>
        {
            TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);
            // Processing is released first. The screen closes only if the redeemed items made
            // FULL_GAME owned; otherwise the player can choose again.
            OnProcessed();

            // 解除遊戲版本
            if (SolvoVik.Utilities.Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME))
            {
                End();
            }
        }
        );
    }

    /// <summary>
    /// Redeem 失敗
    /// </summary>
    private void OnRedeemFailed(int oldIndex)
    {
        ShowConnectBlock(false);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendSelectRedeemFailed();

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_RETRY), () =>
        {
            TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);
            OnProcessed();
        }
        );
    }

    /// <summary>
    /// Btn FREE Click
    /// </summary>
    private void OnFreeBtnClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }
        processing = true;

        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendUISelectFirstSelect(EnumUISelect.Free);
        // The free choice logs an empty result, where the unlock path logs the purchased IAP id.
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendUISelectResult(string.Empty);
        End();
    }

    /// <summary>
    /// Btn UNLOCK Click
    /// </summary>
    private void OnUnlockBtnClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }
        processing = true;

        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendUISelectFirstSelect(EnumUISelect.Unlock);

        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable(gameObject, false);
        // OnProcessed is passed as the shop's close callback and only releases the processing
        // flag. The second callback receives the IAP id, turns navigation back on, logs it and
        // closes this screen.
        TSRootBehaviour<UIRootController>.Instance.shopCtrl.Show(OnProcessed, (iapID) =>
        {
            SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable(gameObject, true);
            SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendUISelectResult(iapID);
            End();
        });
    }

    /// <summary>
    /// 處理結束
    /// </summary>
    private void OnProcessed()
    {
        // Clearing the flag lets the buttons start a new action.
        processing = false;
    }
}
