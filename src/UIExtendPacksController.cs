/*
 * Shows a purchase popup for one episode pack and handles redeem codes. Show binds the pack's data
 * to the item control, shows the connect overlay and asks MainController for store products.
 * OnRequestProductData fills in the store data and hides the overlay. The popup closes and
 * destroys itself through the close button, a back or shop key, OnForceDisable, or a purchase that
 * unlocks FULL_GAME. Every close path calls JoystickEnd first, so the cursor state and selection
 * saved by JoystickStart are put back. The redeem flow raises the notification controller above
 * the popup and later puts it back at its saved sibling index.
 */
#define DEF_DISABLE_DEBUGLOG

using System.Collections.Generic;
using System;
using DG.Tweening;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Audio;
using SolvoVik.Utilities.Iap;
using SolvoVik.Utilities.UGUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Popup for a single episode pack. Each instance's isInstance flag tells late async callbacks
/// whether that popup still exists.
/// </summary>
public class UIExtendPacksController : TSBaseBehaviour
{
    public GameObject closeBtn;
    public Scrollbar scrollbar;
    public UGUIDynamicScrollbar dynamicScrollBar;
    public GameObject connectBlock;
    public GameObject packItemPrefab;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Async handlers such as OnRequestProductData check it
    /// so they do nothing after the object is gone.
    /// </summary>
    public bool isInstance = false;

    private System.Action closeCallback;
    private System.Action<string> uiSelectCallback;
    private UGUIScrollMouseWheel scrollMouseWheel;

    /// <summary>
    /// Holds at most one control, filled by Init. If the pack is hidden or is not an episode pack,
    /// the list stays empty and the reset and product-data loops do nothing.
    /// </summary>
    private List<UIPackItemBaseCtrl> itemCtrls = new List<UIPackItemBaseCtrl>();
    /// <summary>
    /// Cursor state captured by JoystickStart, restored by JoystickEnd.
    /// </summary>
    private bool cursorAct;
    /// <summary>
    /// Gates closing by back key. It is false until Show, and also while the redeem prompt is open.
    /// </summary>
    private bool enableHotkey;
    public UIHotkeySwitcher[] tabHotkeys;

    private void Awake()
    {
        isInstance = true;        
        connectBlock.SetActive(false);

        // Click and submit both close the popup, so pointer and controller submit behave the same.
        EventTriggerListener.Get(closeBtn).onClick = OnCloseBtnClick;
        EventTriggerListener.Get(closeBtn).onSubmit = OnCloseBtnClick;

        ShowRestoreBtn(false);
    }

    private void OnEnable()
    {
        PlatformControllerManager.Instance.RegisterOnBackDown(OnBack);
        PlatformControllerManager.Instance.onShopDown += OnBack;
        PlatformControllerManager.Instance.onSteamIAPDown += OnBack;
    }

    private void OnDisable()
    {
        // Each unsubscribe goes through Instance only while applicationIsInstance is true.
        if (PlatformControllerManager.applicationIsInstance)
        {
            PlatformControllerManager.Instance.DeregisterOnBackDown(OnBack);
        }
        if (PlatformControllerManager.applicationIsInstance)
        {
            PlatformControllerManager.Instance.onShopDown -= OnBack;
        }
        if (PlatformControllerManager.applicationIsInstance)
        {
            PlatformControllerManager.Instance.onSteamIAPDown -= OnBack;
        }
    }

    /// <summary>
    /// isDown is ignored. Any back, shop or Steam IAP event closes the popup unless a prompt is
    /// open or a request is pending.
    /// </summary>
    private void OnBack(bool isDown)
    {
        if (enableHotkey && !connectBlock.activeInHierarchy)
        {
            OnCloseBtnClick(closeBtn);
        }
    }


    private void OnDestroy()
    {
        isInstance = false;
    }

    private void Update()
    {
        // Polled once a frame here as well as through the back callback, so the Android back
        // button closes the popup unless a redeem prompt is open or a request is in flight.
        if (PlatformControllerManager.Instance.AndroidBackBtnDown() && enableHotkey && !connectBlock.activeInHierarchy)
        {
            OnCloseBtnClick(closeBtn);
        }
    }

    #region UI & Button

    /// <summary>
    /// Uses the component on packItemPrefab itself rather than a spawned copy. The item is added
    /// only when visible contains "SHOW" and the category is EpisodePacks.
    /// </summary>
    private void Init(IAPData googleData)
    {
        itemCtrls.Clear();
        if (googleData.visible.Contains("SHOW") && googleData.category.Equals(EnumIAPCategory.EpisodePacks))
        {
            var itemCtrl = packItemPrefab.GetComponent<UIPackItemBaseCtrl>();
            if (null != itemCtrl)
            {
                itemCtrls.Add(itemCtrl);
                // OnProductBuyDone is the purchase callback. The false argument is passed through
                // as is.
                itemCtrl.Init(googleData, OnProductBuyDone, false, OnItemSelect);
            }
        }
    }

    /// <summary>
    /// uiSelectCallbackAct is optional. Without it, a purchase never closes the popup through
    /// CheckUISelectResult.
    /// </summary>
    public void Show(IAPData googleData, System.Action callback, System.Action<string> uiSelectCallbackAct = null)
    {
        Init(googleData);

        uiSelectCallback = uiSelectCallbackAct;
        closeCallback = callback;
                
        
        // Must be paired with exactly one JoystickEnd. Each close path calls it once before
        // Destroy.
        JoystickStart();

        enableHotkey = true;

        // If the object was inactive, activation runs Awake, which hides connectBlock. That is why
        // the overlay is shown only after this line.
        cacheGameObj.SetActive(true);

        FixUnityAnimatorBug.SkipAnimatorFirstFrame(cacheGameObj.GetComponent<Animator>());

        // The overlay stays up until OnRequestProductData returns, which also blocks back-key
        // closing meanwhile.
        ShowConnectBlock(true);
        ResetProducts();

        MainController.Instance.FetchShopProducts(OnRequestProductData);
        AnalyticManager.Instance.ShowShop();
    }
    private void JoystickStart()
    {
        cursorAct = MainController.Instance.cursorCtrl.GetAndDisableCursorActive();
        PlatformControllerManager.Instance.PushSelectObject();
    }
    private void JoystickEnd()
    {
        MainController.Instance.cursorCtrl.SetCursorActive(cursorAct);
        PlatformControllerManager.Instance.PopSelectObject();
    }

    public void ShowConnectBlock(bool isShow)
    {
        connectBlock.SetActive(isShow);
    }

    private void ShowRestoreBtn(bool isShow)
    {
        isShow = false;
    }

    private void ShowRedeemBtn(bool isShow)
    {
    }

    /// <summary>
    /// A category transform with no children counts as empty.
    /// </summary>
    private bool CheckCategoryShow(Transform categroy)
    {
        if (categroy.childCount == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// An empty category is hidden even when isShow is true.
    /// </summary>
    private void ShowCategory(Transform categroy, bool isShow)
    {
        if (!CheckCategoryShow(categroy))
        {
            isShow = false;
        }

        categroy.gameObject.SetActive(isShow);
    }

    #endregion

    #region Products
    public void ResetProducts()
    {
        for (var i = 0; i < itemCtrls.Count; ++i)
        {
            itemCtrls[i].ResetData();
        }
    }

    public void ResetProduct(EnumProduct targetProduct)
    {
        for (var i = 0; i < itemCtrls.Count; ++i)
        {
            EnumProduct product;
            // Only episode packs, the items this popup holds, with a parsable product_0 match. The
            // loop stops at the first match, so duplicates after it are left as they are.
            if (itemCtrls[i].googleData != null &&
                itemCtrls[i].googleData.category == EnumIAPCategory.EpisodePacks &&
                !itemCtrls[i].googleData.product_0.Equals(string.Empty) && 
                ProductManager.GetEnumProductByString(itemCtrls[i].googleData.product_0, out product) &&
                targetProduct == product)
            {
                itemCtrls[i].ResetData();
                break;
            }
        }
    }

    /// <summary>
    /// Closes only when a select callback exists and FULL_GAME is owned. JoystickEnd runs before
    /// the callback, so the restored cursor state is in place when the callback runs.
    /// </summary>
    private void CheckUISelectResult(string iapId)
    {
        if (null != uiSelectCallback && Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME))
        {
            JoystickEnd();
            uiSelectCallback(iapId);
            Destroy(gameObject);
        }
    }

    private void OnRequestProductData(List<IAPProduct> products)
    {
        // The fetch may complete after this popup was destroyed. In that case the result is
        // dropped.
        if(!isInstance)
        {
            Debug.LogWarning("OnRequestProductData call but gameobject is Destroy");
            return;
        }
        // A null list means the fetch gave no data. The overlay is still hidden, so the popup
        // stays usable with items left unpriced.
        if (null == products)
        {
            ShowConnectBlock(false);
            Debug.LogWarning("OnRequestProductData products null");
            return;
        }

        for (var i = 0; i < itemCtrls.Count; ++i)
        {
            if (itemCtrls[i].googleData != null)
            {
                // Matches by the store productId against the item's iap_id. An item with no match
                // keeps its previous product data.
                IAPProduct iapProduct = products.Find(t => t.productId.Equals(itemCtrls[i].googleData.iap_id));
                if (null != iapProduct)
                {
                     itemCtrls[i].SetProductData(iapProduct);
                }
            }
        }

        ProductManager.CheckRestoreIAP();

        // Refreshes the items after store data and restore state are applied, then hides the
        // overlay.
        ResetProducts();
        ShowConnectBlock(false);
    }

    #endregion


    #region On Click Event

    /// <summary>
    /// obj is unused. closeCallback runs before Destroy, and Unity defers the destruction to the
    /// end of the frame, so the callback still sees this object.
    /// </summary>
    private void OnCloseBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);
        AnalyticManager.Instance.SendShopCloseBtn();
        JoystickEnd();

        if (null != closeCallback) closeCallback();
        Destroy(gameObject);
    }

    private void OnRestoreBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        AnalyticManager.Instance.SendShopRestoreBtn();
    }

    private void OnRedeemBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        AnalyticManager.Instance.SendShopRedeemBtn();
        // The notification controller's current sibling index is saved. Every outcome of the
        // prompt puts it back there after moving it to last so it draws above this popup.
        var oldIndex = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        // Blocks back-key closing while the redeem prompt is open. The prompt's callback turns it
        // back on for both yes and no.
        enableHotkey = false;

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirmInput(ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            ConstValue.LOCKEY_INPUT_REDEEM,
            (isYes, code) =>
            {
                enableHotkey = true;
                AnalyticManager.Instance.SendShopRedeemConfirm(isYes);
                if (isYes)
                {
                    // An empty or null code goes straight to the failure notice without a request.
                    if (string.IsNullOrEmpty(code))
                    {
                        OnRedeemFailed(oldIndex);
                        return;
                    }
                    // Stays visible until OnRedeemSuccess or OnRedeemFailed hides it.
                    ShowConnectBlock(true);
                    ProductManager.SendRedeemCode(
                        code, 
                        (RedeemResult result) =>
                        {
                            OnRedeemSuccess(result, oldIndex);
                        },
                        () => // 해당 gift code 사용 실패시 
                        {
                            OnRedeemFailed(oldIndex);
                        });
                }
                else
                {
                    TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);
                }
            });
    }

    private void OnRedeemSuccess(RedeemResult result, int oldIndex)
    {
        // Each redeemed item is reported and saved by product name. The game is then saved once
        // after the loop.
        for (var i = 0; i < result.Items.Count; ++i)
        {
            var item = result.Items[i];
            AnalyticManager.Instance.SendShopRedeemSuccess(item);
            ProductManager.SaveProductByProductName(item);
        }
        Singleton<SaveInfoManager>.Instance.SaveGame();
        ShowConnectBlock(false);
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_SUCCESS), 
            () =>
            {
                // Runs when the success notice is dismissed. It restores the layer order,
                // refreshes items to reflect new ownership, and resets the scroll position.
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);
                ResetProducts();
                scrollbar.value = 1;
                dynamicScrollBar.UpdateScrollBar(false);
            });
    }

    /// <summary>
    /// Shows a retry notice and restores the notification controller's sibling index once that
    /// notice is dismissed.
    /// </summary>
    private void OnRedeemFailed(int oldIndex)
    {
        ShowConnectBlock(false);
        AnalyticManager.Instance.SendShopRedeemFailed();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_RETRY),
            () =>
            {
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);
            });
    }

    private void OnProductBuyDone(string iapId)
    {
        CheckUISelectResult(iapId);
    }

    private void OnItemSelect(GameObject selectItem)
    {
        if (PlatformControllerManager.Instance.nowControl != EnumPlatformControl.JOYSTICK)
        {
            return;
        }
    }
    #endregion

    /// <summary>
    /// Closes without the close sound and without invoking closeCallback, unlike OnCloseBtnClick.
    /// </summary>
    public void OnForceDisable()
    {
        AnalyticManager.Instance.SendShopCloseBtn();
        JoystickEnd();
        Destroy(gameObject);
    }

    private void OnOpenPackShop(string iapId)
    {
    }
}
