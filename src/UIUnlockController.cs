using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The purchase prompt of a locked room prop: the prop's question over the shop card of the
/// product that unlocks it. It closes on No (or back), or once the product is bought.
/// </summary>
public class UIUnlockController : MonoBehaviour
{
    public Text contentText;
    public GameObject shopItemPrefab;
    public Transform windowShopTrans;
    public GameObject noBtn;

    string iapId;
    string storyId;
    Action closeCallback;
    UIShopItemBaseCtrl productCtrl;
    bool cursorAct;

    void Awake()
    {
        EventTriggerListener.Get(noBtn).onClick = OnNoBtnClick;
        EventTriggerListener.Get(noBtn).onSubmit = OnNoBtnClick;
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

    void OnBack(bool isDown)
    {
        OnNoBtnClick(noBtn);
    }

    /// <summary>
    /// iapId is the prop's IAP data id, contentLocKey the question's key and storyId the story the
    /// prop has just told.
    /// </summary>
    public void Show(string iapId, string contentLocKey, string storyId, Action callback)
    {
        this.iapId = iapId;
        this.storyId = storyId;
        closeCallback = callback;

        cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
        Singleton<PlatformControllerManager>.Instance.PushSelectObject();

        gameObject.SetActive(true);
        contentText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(contentLocKey);

        productCtrl = TSUtil.InstantiateForUGUI(shopItemPrefab, windowShopTrans).GetComponent<UIShopItemBaseCtrl>();
        productCtrl.Init(Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPDataById(iapId), OnBuyProduct, true);
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(productCtrl.GetNowUseBtn());

        TSRootBehaviour<MainController>.Instance.FetchShopProducts(OnRequestProductData);
    }

    /// <summary>
    /// The store's price replaces the buy label when the store lists the product.
    /// </summary>
    void OnRequestProductData(List<IAPProduct> products)
    {
        if (null == products || null == productCtrl)
        {
            return;
        }

        IAPProduct matched = products.Find(t => t.productId.Equals(productCtrl.googleData.iap_id));
        if (null != matched)
        {
            productCtrl.SetProductData(matched);
        }
        productCtrl.ResetData();
    }

    /// <summary>
    /// The card calls this once the product is bought and the thanks are read.
    /// </summary>
    void OnBuyProduct(string iapID)
    {
        Singleton<AnalyticManager>.Instance.SendPropWallSelect(iapId, true);
        Singleton<AnalyticManager>.Instance.SendFirstPropIAPwallSelect(storyId, true);
        End();
    }

    void OnNoBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        Singleton<AnalyticManager>.Instance.SendPropWallSelect(iapId, false);
        Singleton<AnalyticManager>.Instance.SendFirstPropIAPwallSelect(storyId, false);
        End();
    }

    void End()
    {
        Destroy(productCtrl.gameObject);
        productCtrl = null;
        gameObject.SetActive(false);

        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
        Singleton<PlatformControllerManager>.Instance.PopSelectObject();

        if (null != closeCallback)
        {
            closeCallback();
        }
    }
}
