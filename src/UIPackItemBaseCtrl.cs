/*
 * Drives one shop card. Init stores the IAPData and callbacks, splits the mission conditions,
 * hides every button, then fills texts, images and the discount badge by category and shows one
 * button. SetProductData followed by ResetData writes the store price and, for owned products,
 * swaps in equip, unequip or mission buttons. The click handlers record purchases or equip state
 * in SaveInfoManager, refresh the game and shop lists, and show a thank-you dialog. isPaywall, set
 * once by Init, suppresses every shop-controller call and every refocus.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Iap;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop card for one IAP entry: a product to buy (Unlock, Fashion), a free follow (Social), a store
/// link (Store) or an episode pack; any other category only logs an error.
/// </summary>
public class UIPackItemBaseCtrl : MonoBehaviour
{
    /// <summary>
    /// Card configuration set by Init; every handler reads its ids, urls and product names from
    /// here.
    /// </summary>
    public IAPData googleData;//Google商店的資訊
    /// <summary>
    /// Store price data; it stays null until SetProductData, and ResetData only shows a price when
    /// it is set.
    /// </summary>
    public IAPProduct productData;//Google商店給的資訊

    public Text titleText;//名子
    public Image itemImage;//圖片
    public Image avatarIconImage;//生涯頭貼
    public Text layoutDescription;//介紹
    public Text layoutShortDescription;//短一點的介紹 for sticker & avatar
    public Text layoutTitleInclude;//包含的道具
    public Text layoutTitleUnlock;//解鎖的道具
    public Text layoutDescriptionUnlock;//解鎖的道具文字
    public GameObject itemContentPrefab;//文字物件
    public List<GameObject> packIncludeList;//包含物件

    public GameObject includeItemContentPrefab;//物件物件(要藏東西的物件)
    public GameObject particleSmall;
    public GameObject particleBig;

    public Text btnBuyPrice;//下面的價格
    public Text btnBuySavings;//超值立即入手

    public GameObject savingBg; //saving底圖

    /// <summary>
    /// Indexed by EnumPackBtn. Awake and Init dereference every slot, so each of the MAX slots must
    /// be assigned in the inspector.
    /// </summary>
    public Button[] btns = new Button[(int)EnumPackBtn.MAX];//購買按鈕

    public Image frameImg;//框線的Image

    /// <summary>
    /// When true, the card skips the shop's connect block, the product-list refreshes and the
    /// refocus after buying.
    /// </summary>
    bool isPaywall = false; //ui 殘留 block 專用

    /// <summary>
    /// Mission ids parsed from googleData.condition; Init rebuilds it, and CheckCondition reads it.
    /// </summary>
    List<string> conditionList = new List<string>();

    /// <summary>
    /// Receives the iap_id once the thank-you dialog after a buy or follow is closed.
    /// </summary>
    System.Action<string> buyCallback = null;

    System.Action<GameObject> onSelect;

    /// <summary>
    /// Picks which ResourceManager lookup SetItemImage uses.
    /// </summary>
    enum EnumImageSource : int
    {
        Avatar = 0,
        Iap,
        MAX
    }

    /// <summary>
    /// Each value is an index into btns, with MAX as the array length.
    /// </summary>
    enum EnumPackBtn : int
    {
        BUY = 0, //購買
        EQUIP, //裝備
        UNEQUIP, //解除
        LINK, //連結
        FREE, //free
        MISSIONCOMPLETE, //任務完成
        MISSIONSTART, //須完成某任務
        UNSATISFIED,//條件未達成
        MAX
    }

    //包含物品的icon
    public enum EnumUIPackIncludeIcon : int
    {
        IconFashion = 0, //時尚
        IconMission, //任務
        MAX
    }

    void Awake()
    {
        // EQUIP and UNEQUIP only change equip state, and MISSIONCOMPLETE and UNSATISFIED get no
        // click listener, so they serve as status displays. Every button, though, gets the
        // navigation hook below.
        for (int i = 0; i < btns.Length; i++)
        {
            switch (i)
            {
                case (int)EnumPackBtn.BUY:
                    btns[i].onClick.AddListener(OnBuyBtnClick);
                    break;

                case (int)EnumPackBtn.EQUIP:
                    btns[i].onClick.AddListener(OnEquipBtnClick);
                    break;

                case (int)EnumPackBtn.UNEQUIP:
                    btns[i].onClick.AddListener(OnUnequipBtnClick);
                    break;

                case (int)EnumPackBtn.LINK:
                    btns[i].onClick.AddListener(OnLinkBtnClick);
                    break;

                case (int)EnumPackBtn.FREE:
                    btns[i].onClick.AddListener(OnFreeBtnClick);
                    break;

                case (int)EnumPackBtn.MISSIONSTART:
                    btns[i].onClick.AddListener(OnMissionStart);
                    break;
            }

            UGUINavigationCtrl navigationCtrl = btns[i].gameObject.GetComponent<UGUINavigationCtrl>();
            if (null != navigationCtrl)
            {
                // Forwards selection of any button to OnItemSelect, which reports the card root
                // rather than the button.
                navigationCtrl.onSelect = OnItemSelect;
            }
        }
    }

    //------------------------

    public void Init(IAPData setData, System.Action<string> setBuyCallbak = null, bool setPlaywall = false, System.Action<GameObject> onSelectCallback = null)
    {
        // Replacing the callbacks on each Init lets a pooled card be reused for another product.
        googleData = setData;
        buyCallback = setBuyCallbak;
        isPaywall = setPlaywall;
        onSelect = onSelectCallback;

        conditionList.Clear();

        // Every button starts hidden; Init shows the one of the card's category and ResetData
        // later swaps in the buttons of an owned product.
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].gameObject.SetActive(false);
        }

        // For "m1,m2" the list becomes m1 and m2. An empty condition leaves the list empty, and
        // CheckCondition then returns true.
        if (!googleData.condition.Equals(string.Empty))
        {
            string[] conditionIds = googleData.condition.Split(',');

            for (int i = 0; i < conditionIds.Length; i++)
            {
                conditionList.Add(conditionIds[i]);
            }
        }

        // The badge and price start in their default state: the localized buy label stays until
        // ResetData writes a real price.
        btnBuySavings.gameObject.SetActive(false);
        savingBg.SetActive(false);
        btnBuyPrice.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIShop_Buy");
        // An empty frameColor leaves the frame with whatever color it already had.
        if (!setData.frameColor.Equals(string.Empty)) { frameImg.color = TSUtil.HexToColor(setData.frameColor); }

        //超值優惠
        if (GameSettingController.Instance.discountSetting.ContainsKey(googleData.id))
        {
            // A key with an empty or null text still hides the badge; only non-empty text shows
            // it.
            string showText = GameSettingController.Instance.discountSetting[googleData.id];
            bool show = !String.IsNullOrEmpty(showText);
            btnBuySavings.gameObject.SetActive(show);
            savingBg.SetActive(show);
            btnBuySavings.text = showText;
        }

        switch (googleData.category)
        {
            case EnumIAPCategory.Unlock:
            case EnumIAPCategory.Fashion:
            case EnumIAPCategory.Social:
            case EnumIAPCategory.Store:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(googleData.title);
                layoutDescription.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(googleData.description);
                SetItemImage(itemImage, googleData.image, EnumImageSource.Iap);
                // The category picks the button: Social shows FREE, Store shows LINK, and Unlock
                // and Fashion show BUY.
                btns[(int)(googleData.category == EnumIAPCategory.Social ? EnumPackBtn.FREE : googleData.category == EnumIAPCategory.Store ? EnumPackBtn.LINK : EnumPackBtn.BUY)].gameObject.SetActive(true);
                break;

            // Episode packs also fill the short and unlock descriptions, the include list and the
            // avatar icon, and they are always sold through BUY.
            case EnumIAPCategory.EpisodePacks:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(googleData.title);

                layoutDescription.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(googleData.description);
                layoutShortDescription.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(googleData.shortDescription);
                layoutDescriptionUnlock.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(googleData.conditionDescription);

                //include物件
                SetPackInclude();

                SetItemImage(itemImage, googleData.image, EnumImageSource.Iap);//物件圖片
                SetItemImage(avatarIconImage, googleData.avatarIcon, EnumImageSource.Avatar);//頭貼

                btns[(int)EnumPackBtn.BUY].gameObject.SetActive(true);
                break;

            default:
                Debug.LogError("UIPackItemBaseCtrl Init ERROR: " + googleData.category);
                break;
        }
    }

    void SetPackInclude()
    {
        // Entries are split on '#', and each is "icon@locKey"; an entry without '@' throws on
        // parts[1].
        string[] entries = googleData.includeItemDescription.Split('#');

        // The entries of an earlier Init on this card go first, so each entry shows once.
        foreach (GameObject column in packIncludeList)
        {
            foreach (Transform entry in column.transform)
            {
                Destroy(entry.gameObject);
            }
        }

        //include物件
        for (int i = 0; i < entries.Length; i++)
        {
            // i % 2 alternates columns: entries 0, 2 and 4 go to packIncludeList[0], and entries 1
            // and 3 go to packIncludeList[1]. More than one entry therefore needs two columns.
            GameObject content = TSUtil.InstantiateForUGUI(includeItemContentPrefab, packIncludeList[i % 2].transform);

            UIPackIncludeBase includeBase = content.GetComponent<UIPackIncludeBase>();
            if (null != includeBase)
            {
                // "IconFashion@key" gives the icon name "IconFashion" and the localization key
                // "key". A prefab without UIPackIncludeBase is left blank.
                string[] parts = entries[i].Split('@');
                includeBase.Init(parts[0], TSSingleton<LocalizationManager>.Instance.GetLocalizationString(parts[1]));
            }
        }
    }

    /// <summary>
    /// Only stores the data; the price appears after the following ResetData.
    /// </summary>
    public void SetProductData(IAPProduct data)
    {
        productData = data;
    }

    /// <summary>
    /// Call after SetProductData and after any ownership change; it rewrites the price and, for
    /// owned products, which action button shows.
    /// </summary>
    public void ResetData()
    {
        if (productData != null)
        {
            // The currency code and price are joined by a space, so "USD" and 1.99 give "USD
            // 1.99".
            btnBuyPrice.text = string.Format("{0} {1}", productData.currencyCode, productData.price);//優惠顯示
        }

        // product_0 must name an EnumProduct member. Enum.Parse throws on any other text, and the
        // empty catch then leaves the buttons as Init set them.
        if (googleData != null && !googleData.product_0.Equals(string.Empty))
        {
            try
            {
                bool isEquip = false;
                EnumProduct enumProduct = (EnumProduct)Enum.Parse(typeof(EnumProduct), googleData.product_0);
                // The buttons change only when the save already holds the product; isEquip reports
                // whether it is worn.
                if (SaveInfoManager.Instance.CheckProduct(enumProduct, out isEquip))
                {
                    switch (enumProduct)
                    {
                        case EnumProduct.PACK_MAKONOTE:
                        case EnumProduct.PACK_MAKOINSIST:
                        case EnumProduct.PACK_PLANETDREAM:
                            btns[(int)EnumPackBtn.BUY].gameObject.SetActive(false);
                            // Conditions met and collection missing shows MISSIONSTART. Collection
                            // present shows MISSIONCOMPLETE. Conditions unmet shows UNSATISFIED,
                            // so unmet plus present shows both UNSATISFIED and MISSIONCOMPLETE.
                            btns[(int)EnumPackBtn.MISSIONSTART].gameObject.SetActive(CheckCondition(conditionList) && !CheckMissionComplete(googleData.completeCollectionID));
                            btns[(int)EnumPackBtn.MISSIONCOMPLETE].gameObject.SetActive(CheckMissionComplete(googleData.completeCollectionID));
                            btns[(int)EnumPackBtn.UNSATISFIED].gameObject.SetActive(!CheckCondition(conditionList));
                            break;
                        default:
                            // An owned product is not sold again; fashion is worn or taken off.
                            btns[(int)EnumPackBtn.BUY].gameObject.SetActive(false);
                            // For non-Fashion products both stay hidden, so only a FREE or LINK
                            // button shown by Init remains.
                            btns[(int)EnumPackBtn.EQUIP].gameObject.SetActive(googleData.category == EnumIAPCategory.Fashion && !isEquip);
                            btns[(int)EnumPackBtn.UNEQUIP].gameObject.SetActive(googleData.category == EnumIAPCategory.Fashion && isEquip);
                            break;
                    }
                }
            }
            catch { }
        }
    }

    void CreateItemContent(Transform targetTrans, string text, bool showDot = true)
    {
        // The prefab must carry UIShopItemTextBase; its text is set and its dot is shown or
        // hidden.
        GameObject content = TSUtil.InstantiateForUGUI(itemContentPrefab, targetTrans);

        UIShopItemTextBase shopItemBase = content.GetComponent<UIShopItemTextBase>();
        shopItemBase.showText.text = text;
        shopItemBase.dotObj.SetActive(showDot);
    }

    void SetItemImage(Image targetImgae, string imgName, EnumImageSource imgSource)
    {
        // Disabling first means a missing sprite hides the image instead of leaving the previous
        // card's sprite.
        targetImgae.enabled = false;

        Sprite sprite = null;
        switch (imgSource)
        {
            case EnumImageSource.Avatar:
                sprite = ResourceManager.Instance.GetAvatarImg(imgName);
                break;
            case EnumImageSource.Iap:
                sprite = ResourceManager.Instance.GetIAPItemImg(imgName);
                break;
        }

        if (null != sprite)
        {
            targetImgae.enabled = true;
            targetImgae.sprite = sprite;
        }
    }

    //-------------------------------

    /**
     * 取得目前有開啟的按鈕
     **/
    public GameObject GetNowUseBtn()
    {
        // activeSelf checks only the object's own flag. The first active button in EnumPackBtn
        // order wins, so BUY beats EQUIP, and so on.
        if (!gameObject.activeSelf) { return null; }

        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i].gameObject.activeSelf)
            {
                return btns[i].gameObject;
            }
        }
        return null;
    }

    void OnBuyBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        if (googleData != null)
        {
            AnalyticManager.Instance.SendShopProductBuyBtnClick(googleData.id);
            if (!isPaywall)
            {
                // The connect block is removed in the callback on success and on failure alike.
                TSRootBehaviour<UIRootController>.Instance.shopCtrl.ShowConnectBlock(true);
            }

            IAPManager.Instance.PurchaseNonConsumableProduct(googleData.iap_id, (bool didSucceed, string error) =>
            {
                if (didSucceed)
                {
                    // AddProductByGoogleData returning true also sends the game-purchase event;
                    // the purchase event below is sent in every successful case.
                    if (ProductManager.AddProductByGoogleData(googleData.iap_id))
                    {
                        AnalyticManager.Instance.SendPurchaseGame(googleData.iap_id);
                    }

                    //買完了要去更新按鈕
                    if (!isPaywall)
                    {
                        // These refreshes run before the dialog, so the lists already show the
                        // owned state.
                        TSRootBehaviour<UIRootController>.Instance.shopCtrl.ResetProducts(true);
                        TSRootBehaviour<UIRootController>.Instance.extendPackCtrl.ResetProducts();
                    }

                    if (null != TSRootBehaviour<GameController>.Instance)
                    {
                        TSRootBehaviour<GameController>.Instance.ResetAllIAPProduct();
                    }

                    // Without productData the currency stays empty. An analytics exception is only
                    // logged, so the rest of the success path still runs.
                    string currency = string.Empty;
                    try
                    {
                        if (productData != null)
                        {
                            currency = productData.currencyCode;
                        }
                        AnalyticManager.Instance.SendPurchase(googleData.iap_id, googleData.id, currency);
                    } catch (Exception e) { Debug.LogError(e.Message); }

                    PlatformControllerManager.Instance.CleanSelectObj();

                    // Only this branch calls buyCallback. When conditions fail, the card just runs
                    // ResetData, and no dialog or callback follows.
                    if (CheckCondition(conditionList))
                    {
                        List<StoryReportData> dataList = new List<StoryReportData>();
                        StoryReportData thankForBuyData = new StoryReportData();
                        thankForBuyData.type = EnumStoryReportType.NOTE;
                        thankForBuyData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
                        thankForBuyData.dialoguer = "Ship";
                        thankForBuyData.locKey = ConstValue.IAP_THANKFORBUY;
                        dataList.Add(thankForBuyData);

                        TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(dataList, true, () =>
                        {
                            if (!isPaywall)
                            {
                                // Focus moves to the button ResetData left active. If none is
                                // active, both product lists are rebuilt instead.
                                GameObject usingBtns = GetNowUseBtn();//更新選項
                                if (usingBtns != null) { PlatformControllerManager.Instance.SetSelectObject(usingBtns); }
                                else
                                {
                                    TSRootBehaviour<UIRootController>.Instance.shopCtrl.ResetProducts(true);
                                    TSRootBehaviour<UIRootController>.Instance.extendPackCtrl.ResetProducts();
                                }
                            }

                            if (null != buyCallback) { buyCallback(googleData.iap_id); }

                        }, EnumDialogTransferIcon.disable);
                    }
                    else
                    {
                        ResetData();
                    }
                }

                // Runs after failed purchases too, so the block never stays up.
                if (!isPaywall)
                {
                    TSRootBehaviour<UIRootController>.Instance.shopCtrl.ShowConnectBlock(false);
                }
            });
        }
    }

    void OnEquipBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        if (googleData != null && !googleData.product_0.Equals(string.Empty))
        {
            AnalyticManager.Instance.SendShopEquip(googleData.id);

            EnumProduct enumProduct;
            // An unknown product_0 skips the save but still runs ResetData and the refocus below.
            if (ProductManager.GetEnumProductByString(googleData.product_0, out enumProduct))
            {
                SaveInfoManager.Instance.UpdateProduct(enumProduct, true);
                if (null != TSRootBehaviour<GameController>.Instance)
                {
                    TSRootBehaviour<GameController>.Instance.UpdateIAPProduct(enumProduct, true);
                }
                SaveInfoManager.Instance.SaveGame();
            }

            ResetData();
            // ResetData has just shown UNEQUIP for an equipped fashion item, so focus moves to it.
            PlatformControllerManager.Instance.SetSelectObject(btns[(int)EnumPackBtn.UNEQUIP].gameObject);
        }
    }

    void OnUnequipBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        if (googleData != null && !googleData.product_0.Equals(string.Empty))
        {
            EnumProduct enumProduct;
            if (ProductManager.GetEnumProductByString(googleData.product_0, out enumProduct))
            {
                SaveInfoManager.Instance.UpdateProduct(enumProduct, false);
                if (null != TSRootBehaviour<GameController>.Instance)
                {
                    TSRootBehaviour<GameController>.Instance.UpdateIAPProduct(enumProduct, false);
                }
                SaveInfoManager.Instance.SaveGame();
            }

            ResetData();
            // Mirrors OnEquipBtnClick: the save is marked unequipped and focus moves to the EQUIP
            // button ResetData revealed.
            PlatformControllerManager.Instance.SetSelectObject(btns[(int)EnumPackBtn.EQUIP].gameObject);
        }
    }

    void OnLinkBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        AnalyticManager.Instance.SendShopProductBuyBtnClick(googleData.id);

        // For this id, platform and current language are appended as extra query parameters
        // starting with '&'; other ids open url unchanged.
        if (googleData.id == ConstValue.IAP_STORE_OPUS2)
        {
            string languageQuery = "&p=Android&l=" + TSSingleton<LocalizationManager>.Instance.nowLanguage.ToString();
            Application.OpenURL(googleData.url + languageQuery);
        }
        else
        {
            Application.OpenURL(googleData.url);
        }
    }

    /// <summary>
    /// Grants the product without a store purchase, saves and refreshes. It then opens the url and
    /// shows the follow thank-you dialog, whose close runs buyCallback and moves focus.
    /// </summary>
    void OnFreeBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        AnalyticManager.Instance.SendShopProductBuyBtnClick(googleData.id);

        ProductManager.SaveProductByProductName(googleData.product_0);
        SaveInfoManager.Instance.SaveGame();

        if (null != TSRootBehaviour<GameController>.Instance)
        {
            TSRootBehaviour<GameController>.Instance.ResetAllIAPProduct();
        }

        ResetData();

        Application.OpenURL(googleData.url);

        List<StoryReportData> dataList = new List<StoryReportData>();
        StoryReportData thankForBuyData = new StoryReportData();
        thankForBuyData.type = EnumStoryReportType.NOTE;
        thankForBuyData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
        thankForBuyData.dialoguer = "Ship";
        thankForBuyData.locKey = ConstValue.IAP_THANKFORFOLLOW;
        dataList.Add(thankForBuyData);

        TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(dataList, true, () =>
        {
            if (null != buyCallback) { buyCallback(googleData.iap_id); }
            PlatformControllerManager.Instance.SetSelectObject(btns[(int)EnumPackBtn.UNEQUIP].gameObject);
        }, EnumDialogTransferIcon.disable);
    }

    void OnItemSelect(GameObject obj)
    {
        if (null != onSelect)
        {
            // The selected button is ignored; the callback always receives this card's root
            // object.
            onSelect(this.gameObject);
        }
    }

    void OnMissionStart()
    {
        // With a null storyId the click does nothing. Otherwise the shop is force-disabled, and
        // the story callback restores room interaction and the HUD and reports the story id.
        if (googleData.storyId != null)
        {
            AnalyticManager.Instance.SendExtendPack_Start(googleData.iap_id);
            TSRootBehaviour<UIRootController>.Instance.shopCtrl.OnForceDisable();

            TSRootBehaviour<GameController>.Instance.CheckStoryProgress(googleData.storyId, () =>
            {
                TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
                TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.Show(true, SaveInfoManager.Instance.CheckCollectionNew(), false);

                SocialController.Instance.ReportPropInspect(googleData.storyId);

            }, false);
        }
    }

    /// <summary>
    /// An empty list returns true without checking postMode. Otherwise every id must be in
    /// missionList and postMode must be FREE: with m1 and m2 but only m1 listed, the result is
    /// false.
    /// </summary>
    bool CheckCondition(List<string> conditionList)
    {
        //條件不夠都沒有
        if (conditionList.Count == 0) { return true; }

        for (int i = 0; i < conditionList.Count; i++)
        {
            if (!TSRootBehaviour<UIRootController>.Instance.missionList.Contains(conditionList[i])) { return false; }
        }

        return SaveInfoManager.Instance.playerInfo.postMode == EnumPostMode.FREE;

    }

    bool CheckMissionComplete(string collectionID)
    {
        // A mission counts as complete once the save holds collection info for its id.
        return !(SaveInfoManager.Instance.GetCollectionInfo(collectionID) == null);
    }
}
