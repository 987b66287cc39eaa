/*
 * Shows a paywall offering the full-game purchase. Show captures cursor and selection, builds one
 * shop item from stored IAP data for a fixed product id, and requests live store data through
 * FetchShopProducts. When products arrive, the matching one is pushed into the item. The panel
 * closes through End, which restores cursor and selection, runs the caller's callback and destroys
 * the object. End is reached after a purchase once FULL_GAME is owned, when the shop opened from
 * here is closed, or through the cancel button. The back button opens the shop instead of closing
 * the paywall.
 */
using Prime31;
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using TinyJSON;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPaywallController : MonoBehaviour
{
    public GameObject shopBtn;    
    public GameObject shopItemPrefab;
    public Transform windowShopTrans;
    public Image avatarImg;
    public Text avatarName;
    public GameObject cancelBtn;

    Action closeCallback;
    /// <summary>
    /// The single shop item created in Show, later updated by OnRequestProductData.
    /// </summary>
    UIShopItemBaseCtrl paywallProductCtrl;
    /// <summary>
    /// Cursor visibility captured by JoystickStart and handed back to SetCursorActive by End.
    /// </summary>
    bool cursorAct;

    void Awake()
    {
        EventTriggerListener.Get(shopBtn).onClick = OnShopBtnClick;
        EventTriggerListener.Get(cancelBtn).onClick = OnCancelBtnClick;

        EventTriggerListener.Get(shopBtn).onSubmit = OnShopBtnClick;
        EventTriggerListener.Get(cancelBtn).onSubmit = OnCancelBtnClick;

        cancelBtn.SetActive(false);
    }

    void End()
    {
        JoystickEnd();

        if (null != closeCallback)
        {
            closeCallback.Invoke();
        }
        Destroy(gameObject);
    }

    void OnEnable()
    {
        Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
    }

    void OnDisable()
    {
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
        }
    }

    /// <summary>
    /// The back button does not dismiss the paywall; it takes the same path as the shop button.
    /// </summary>
    private void OnBack(bool isDown)
    {
        OnShopBtnClick(shopBtn);
    }

    public void Show(Action callback)
    {
        JoystickStart();

        this.gameObject.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(this.gameObject.GetComponent<Animator>());

        closeCallback = callback;

        // Stored IAP data for the full-game product. The item is initialised with it before live
        // store data arrives.
        var product = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPData("com.solvovik.opus01.unlockcomplete");

        var item = TSUtil.InstantiateForUGUI(shopItemPrefab, windowShopTrans);
        paywallProductCtrl = item.GetComponent<UIShopItemBaseCtrl>();
        // If the prefab has no UIShopItemBaseCtrl, gamepad focus falls back to shopBtn.
        if (null != paywallProductCtrl)
        {
            paywallProductCtrl.Init(product,OnBuyProduct, true);
            Singleton<PlatformControllerManager>.Instance.SetSelectObject(paywallProductCtrl.GetNowUseBtn());
        }
        else
        {
            Singleton<PlatformControllerManager>.Instance.SetSelectObject(shopBtn);
        }

        TSRootBehaviour<MainController>.Instance.FetchShopProducts(OnRequestProductData);
        Singleton<AnalyticManager>.Instance.ShowPaywall();
    }

    void JoystickStart()
    {
        cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
        Singleton<PlatformControllerManager>.Instance.PushSelectObject();
    }

    void JoystickEnd()
    {
        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
        Singleton<PlatformControllerManager>.Instance.PopSelectObject();
    }

    void OnRequestProductData(List<IAPProduct> products)
    {
        if (null == products)
        {
            Debug.LogWarning("Paywall OnRequestProductData products null");
            return;
        }

        // Matches on productId against the stored iap_id. With no match the item keeps its current
        // product data, and ResetData runs either way.
        if (null != paywallProductCtrl.googleData)
        {
            var matched = products.Find(delegate (IAPProduct t)
            {
                return t.productId.Equals(paywallProductCtrl.googleData.iap_id);
            });
            if (null != matched)
            {
                paywallProductCtrl.SetProductData(matched);
            }
        }

        paywallProductCtrl.ResetData();
    }

    void OnBuyProduct(string iapID)
    {
        Singleton<AnalyticManager>.Instance.SendPaywallSelect(EnumPaywallSelect.Purchase);
        // The purchase callback closes the paywall only if FULL_GAME is now owned.
        if (Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME))
        {
            End();
        }
    }

    void OnShopBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        Singleton<AnalyticManager>.Instance.SendPaywallSelect(EnumPaywallSelect.EnterShop);

        // The paywall is hidden, not destroyed, while the shop is open, and hiding runs OnDisable,
        // which unhooks OnBack. The shop's close callback runs End, so this panel's callback fires
        // only after the shop closes.
        gameObject.SetActive(false);

        TSRootBehaviour<UIRootController>.Instance.shopCtrl.Show(() =>
        {
            End();
        }, null);
    }

    void OnCancelBtnClick(GameObject obj)
    {
        End();
    }
}
