/*
 * Builds an in-game shop from IAP data rows. Each row whose category is known becomes one item
 * under the unlock, fashion or misc container, and each container that ends up with children gets
 * a tab. Awake wires the buttons and calls Init. Show records the callbacks, saves cursor and
 * selection state, raises connectBlock while product details are fetched, and selects the start
 * tab; OnRequestProductData fills the items with store data and lowers the block. Tab buttons and
 * next/previous-tab events change the visible container. Hotkeys act only while enableHotkey is
 * set and the block is hidden. Each close path restores state through JoystickEnd and destroys the
 * object.
 */
#define DEF_DISABLE_DEBUGLOG

using System.Collections.Generic;
using Prime31;
using SolvoVik.Utilities;
using SolvoVik.Utilities.UGUI;
using UnityEngine;
using UnityEngine.UI;

public class UIShopController : TSBaseBehaviour
{
    /// <summary>
    /// 類別狀態
    /// </summary>
    public bool isInstance = false;

    /// <summary>
    /// 關閉按鈕
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// 捲動元件
    /// </summary>
    public ScrollRect scrollRect;
    /// <summary>
    /// 進度條
    /// </summary>
    public Scrollbar scrollbar;
    /// <summary>
    /// 進度條
    /// </summary>
    public UGUIDynamicScrollbar dynamicScrollBar;
    /// <summary>
    /// 等待資料階段
    /// </summary>
    public GameObject connectBlock;
    /// <summary>
    /// 標題文字
    /// </summary>
    public Text titleText;
    /// <summary>
    /// 商品物件的原型
    /// </summary>
    public GameObject shopItemPrefab;
    /// <summary>
    /// 類別 - unlock
    /// </summary>
    public Transform categoryUnlock;
    /// <summary>
    /// 類別 - fashion
    /// </summary>
    public Transform categoryFashion;
    /// <summary>
    /// 類別 - misc
    /// </summary>
    public Transform categoryMisc;
    /// <summary>
    /// Btn Restore
    /// </summary>
    public Button restoreBtn;
    /// <summary>
    /// Btn Redeem
    /// </summary>
    public Button redeemBtn;
    /// <summary>
    /// 可捲動面板
    /// </summary>
    public ScrollRectEnsureVisible scrollRectEnsureVisible;
    /// <summary>
    /// 商店分頁按鈕原型
    /// </summary>
    public GameObject tabPrefab;
    /// <summary>
    /// 商店分頁按鈕 Trans
    /// </summary>
    public Transform tabGroupTrans;

    public UIHotkeySwitcher[] tabHotkeys;

    /// <summary>
    /// 目前點選的Tab
    /// </summary>
    private EnumShopTab nowTab = EnumShopTab.Game;
    /// <summary>
    /// 商店分頁 UI 殼
    /// </summary>
    private List<UIShopTabBase> tabs = new List<UIShopTabBase>();
    /// <summary>
    /// 商品物件 Ctrl
    /// </summary>
    private List<UIShopItemBaseCtrl> itemCtrls = new List<UIShopItemBaseCtrl>();
    /// <summary>
    /// 結束後觸發的Callback
    /// </summary>
    private System.Action closeCallback;
    /// <summary>
    /// 觸發購買後，跳出後所做的事
    /// </summary>
    private System.Action<string> uiSelectCallback;
    /// <summary>
    /// Wheel-scroll helper on scrollRect, found or added in Awake. It is reset one frame after tab
    /// changes and product refreshes.
    /// </summary>
    private UGUIScrollMouseWheel scrollMouseWheel;
    /// <summary>
    /// Cursor state captured by JoystickStart and restored by JoystickEnd.
    /// </summary>
    private bool cursorAct;

    /// <summary>
    /// 是否啟用快捷鍵
    /// </summary>
    private bool enableHotkey;

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        // Set first so that a product fetch finishing later can tell whether this instance is
        // still live; OnDestroy clears it.
        isInstance = true;

        connectBlock.SetActive(false);
        SolvoVik.Utilities.EventTriggerListener.Get(closeBtn).onClick = OnCloseBtnClick;
        restoreBtn.onClick.AddListener(OnRestoreBtnClick);
        redeemBtn.onClick.AddListener(OnRedeemBtnClick);

        // Only the close button needs a submit mapping here. restoreBtn and redeemBtn are UGUI
        // Buttons, whose onClick also fires on submit.
        SolvoVik.Utilities.EventTriggerListener.Get(closeBtn).onSubmit = OnCloseBtnClick;

        ShowRestoreBtn(false);

        // The helper is added only when it is missing, so one already on the scroll view is
        // reused.
        scrollMouseWheel = scrollRect.GetComponent<UGUIScrollMouseWheel>();
        if (null == scrollMouseWheel)
        {
            scrollMouseWheel = scrollRect.gameObject.AddComponent<UGUIScrollMouseWheel>();
        }

        // Init runs once per instance, so items and tabs are built from the IAP data available at
        // Awake.
        Init();
    }

    /// <summary>
    /// 啟動
    /// </summary>
    private void OnEnable()
    {
        // Registered on enable and removed in OnDisable, so these keys act only while the shop is
        // active. OnBack handles three inputs: back, the shop key and the Steam IAP key.
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onShopDown += OnBack;
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onNextTab += OnNextTab;
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onLastTab += OnLastTab;
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onSteamIAPDown += OnBack;
    }

    void OnDisable()
    {
        // Each unsubscribe runs only when applicationIsInstance is true, so Instance is reached
        // only while that flag holds.
        if (SolvoVik.Utilities.Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
        }
        if (SolvoVik.Utilities.Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onShopDown -= OnBack;
        }
        if (SolvoVik.Utilities.Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onNextTab -= OnNextTab;
        }
        if (SolvoVik.Utilities.Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onLastTab -= OnLastTab;
        }
        if (SolvoVik.Utilities.Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.onSteamIAPDown -= OnBack;
        }
    }

    /// <summary>
    /// 功能鍵觸發
    /// </summary>
    void OnBack(bool isDown)
    {
        // isDown is ignored. Any call closes the shop, provided hotkeys are on and no request is
        // pending.
        if (enableHotkey && !connectBlock.activeInHierarchy)
        {
            OnCloseBtnClick(closeBtn);
        }
    }

    /// <summary>
    /// 下一個分頁    
    /// </summary>
    void OnNextTab(bool isDown)
    {
        if (enableHotkey && !connectBlock.activeInHierarchy)
        {
            // Finds the current tab's position and steps forward, with no wrap-around. With 3 tabs
            // at index 2, the step gives 3, which fails the bounds check, so nothing happens. If
            // nowTab is not among the tabs, -1 becomes 0 and the first tab is selected.
            int index = -1;
            for (int ii = 0; ii < tabs.Count; ++ii)
            {
                if (nowTab == tabs[ii].theTab)
                {
                    index = ii;
                    break;
                }
            }
            ++index;

            if (index >= 0 && index < tabs.Count)
            {
                SelectTab(tabs[index].theTab);
            }
        }
    }

    /// <summary>
    /// 上一個分頁
    /// </summary>
    void OnLastTab(bool isDown)
    {
        if (enableHotkey && !connectBlock.activeInHierarchy)
        {
            // Mirror of OnNextTab. At index 0 the step gives -1 and is ignored. If nowTab is not
            // found, -1 becomes -2 and is also ignored.
            int index = -1;
            for (int ii = 0; ii < tabs.Count; ++ii)
            {
                if (nowTab == tabs[ii].theTab)
                {
                    index = ii;
                    break;
                }
            }
            --index;

            if (index >= 0 && index < tabs.Count)
            {
                SelectTab(tabs[index].theTab);
            }
        }
    }

    /// <summary>
    /// 銷毀
    /// </summary>
    private void OnDestroy()
    {
        // Lets OnRequestProductData skip work for a shop that is already gone.
        isInstance = false;
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
        // Polled once a frame. A back press is ignored while the redeem prompt is open or the
        // connect block is up.
        if (SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown() && enableHotkey && !connectBlock.activeInHierarchy)
        {
            OnCloseBtnClick(closeBtn);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        List<IAPData> iapDatas = SolvoVik.Utilities.Singleton<GoogleDataLinker>.Instance.IAPDataView.datas;

        itemCtrls.Clear();

        // 初始化商品物件
        for (int ii = 0; ii < iapDatas.Count; ++ii)
        {
            Transform category = null;
            // Unlock and EpisodePacks share the unlock container, and Social and Store share misc.
            // A row with any other category is logged and gets no item.
            switch (iapDatas[ii].category)
            {
                case EnumIAPCategory.Unlock:
                case EnumIAPCategory.EpisodePacks:
                    category = categoryUnlock;
                    break;
                case EnumIAPCategory.Fashion:
                    category = categoryFashion;
                    break;
                case EnumIAPCategory.Social:
                case EnumIAPCategory.Store:
                    category = categoryMisc;
                    break;
                default:
                    Debug.LogError("UIShopCtrl category ERROR: " + iapDatas[ii].category);
                    break;
            }

            if (null != category)
            {
                GameObject item = TSUtil.InstantiateForUGUI(shopItemPrefab, category);
                UIShopItemBaseCtrl ctrl = item.GetComponent<UIShopItemBaseCtrl>();
                // An item without UIShopItemBaseCtrl stays under its container but is not tracked.
                // It still counts as a child for CheckCategoryShow.
                if (null != ctrl)
                {
                    itemCtrls.Add(ctrl);
                    // OnProductBuyDone receives purchase results, and OnItemSelect centres the
                    // selected item for joystick users.
                    ctrl.Init(iapDatas[ii], OnProductBuyDone, false, OnItemSelect);
                }
            }
        }

        // 初始化分頁按鈕
        tabs.Clear();
        // Tries the enum values 0 to 2 in turn. Any exception while building a tab is logged with
        // its loop number, and that tab is skipped.
        for (int ii = 0; ii < 3; ++ii)
        {
            try
            {
                EnumShopTab enumShopTab = (EnumShopTab)System.Enum.Parse(typeof(EnumShopTab), ii.ToString());

                bool isShowTab = true;
                switch (enumShopTab)
                {
                    case EnumShopTab.Game:
                        isShowTab = CheckCategoryShow(categoryUnlock);

                        // The Game tab is kept even with no unlock items when the restore or
                        // redeem button is active, because SelectTab shows those buttons only on
                        // that tab.
                        if (restoreBtn.gameObject.activeSelf || redeemBtn.gameObject.activeSelf)
                        {
                            isShowTab = true;
                        }
                        break;
                    case EnumShopTab.Fashion:
                        isShowTab = CheckCategoryShow(categoryFashion);
                        break;
                    case EnumShopTab.Misc:
                        isShowTab = CheckCategoryShow(categoryMisc);
                        break;
                }

                // A category with no children gets no tab.
                if (!isShowTab)
                {
                    continue;
                }

                GameObject tabObj = TSUtil.InstantiateForUGUI(tabPrefab, tabGroupTrans);
                UIShopTabBase tabBase = tabObj.GetComponent<UIShopTabBase>();
                tabBase.Init(enumShopTab, OnTabClick);
                tabs.Add(tabBase);
            }
            catch
            {
                Debug.LogError("UIShopController Init EnumShopTab Convert Error: " + ii);
            }
        }
        nowTab = EnumShopTab.Game;

        // Start tab: Game when FULL_GAME is not owned; otherwise Fashion if it has children, else
        // Game.
        if (false == SolvoVik.Utilities.Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME))
        {
            nowTab = EnumShopTab.Game;
        }
        else
        {
            // 用於限定遊戲版本
            nowTab = EnumShopTab.Fashion;
            if (!CheckCategoryShow(categoryFashion))
            {
                nowTab = EnumShopTab.Game;
            }
        }

        bool hasNowTab = false;
        for (int ii = 0; ii < tabs.Count; ++ii)
        {
            if (tabs[ii].theTab == nowTab)
            {
                hasNowTab = true;
                break;
            }
        }

        // If the chosen tab was not built, the first built tab is used instead. With no tabs at
        // all, nowTab keeps its choice.
        if (!hasNowTab && tabs.Count > 0)
        {
            nowTab = tabs[0].theTab;
        }
    }

    /// <summary>
    /// 顯示
    /// </summary>
    public void Show(System.Action callback, System.Action<string> uiSelectCallbackAct = null)
    {
        // When no select callback is given, CheckUISelectResult does nothing, and purchases never
        // close the shop.
        uiSelectCallback = uiSelectCallbackAct;

        closeCallback = callback;
        // Saves cursor and selection state. Each close path undoes this through JoystickEnd.
        JoystickStart();
        enableHotkey = true;

        ResetTitleText(nowTab);

        cacheGameObj.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(cacheGameObj.GetComponent<Animator>());

        // Blocks hotkeys and the back press until OnRequestProductData lowers the block, which
        // also happens when the product list comes back null.
        ShowConnectBlock(true);

        ResetProducts(true);

        // The result may arrive after this shop is destroyed; isInstance guards against that.
        TSRootBehaviour<MainController>.Instance.FetchShopProducts(OnRequestProductData);

        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.ShowShop();

        SelectTab(nowTab);
        // A second pass with inactive true also accepts tracked items not yet active in the
        // hierarchy. Its pick replaces the one SelectTab just made.
        ResetSelectableObject(nowTab, true);
    }

    /// <summary>
    /// 配合畫面的 相機與搖桿 - 初始
    /// </summary>
    void JoystickStart()
    {
        // The cursor state read here is the value JoystickEnd puts back.
        cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.PushSelectObject();
    }

    /// <summary>
    /// 配合畫面的 相機與搖桿 - 結束
    /// </summary>
    void JoystickEnd()
    {
        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.PopSelectObject();
    }

    /// <summary>
    /// 顯示連線中Block
    /// </summary>
    public void ShowConnectBlock(bool isShow)
    {
        connectBlock.SetActive(isShow);
    }

    /// <summary>
    /// 顯示恢復購買按鈕
    /// </summary>
    private void ShowRestoreBtn(bool isShow)
    {
        isShow = false;
        restoreBtn.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 顯示兌換按鈕
    /// </summary>
    private void ShowRedeemBtn(bool isShow)
    {
        redeemBtn.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 是否應該顯示 Category
    /// </summary>
    private bool CheckCategoryShow(Transform categroy)
    {
        // Any child counts, including untracked items and ones that are not active.
        if (categroy.childCount == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 顯示Category
    /// </summary>
    private void ShowCategory(Transform categroy, bool isShow)
    {
        // An empty container is hidden whatever isShow says.
        if (!CheckCategoryShow(categroy))
        {
            isShow = false;
        }
        categroy.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 取得類別 Title
    /// </summary>
    private void ResetTitleText(EnumShopTab tab)
    {
        // Any tab value without its own case falls through to the Game title.
        switch (tab)
        {
            case EnumShopTab.Game:
            default:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIShop_Title_Game");
                break;
            case EnumShopTab.Fashion:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIShop_Title_Fashion");
                break;
            case EnumShopTab.Misc:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIShop_Title_Misc");
                break;
        }
    }

    /// <summary>
    /// 選擇 Tab 要顯示的商品類別
    /// </summary>
    private void SelectTab(EnumShopTab selTab)
    {
        nowTab = selTab;
        ResetTitleText(selTab);

        // Each tab button is given the current tab so it can update its own selected state.
        for (int ii = 0; ii < tabs.Count; ++ii)
        {
            tabs[ii].SetSelect(nowTab);
        }

        // Only the Game tab shows the restore and redeem buttons.
        switch (nowTab)
        {
            case EnumShopTab.Game:
                ShowCategory(categoryUnlock, true);
                ShowCategory(categoryFashion, false);
                ShowCategory(categoryMisc, false);
                ShowRestoreBtn(true);
                ShowRedeemBtn(true);
                break;
            case EnumShopTab.Fashion:
                ShowCategory(categoryUnlock, false);
                ShowCategory(categoryFashion, true);
                ShowCategory(categoryMisc, false);
                ShowRestoreBtn(false);
                ShowRedeemBtn(false);
                break;
            case EnumShopTab.Misc:
                ShowCategory(categoryUnlock, false);
                ShowCategory(categoryFashion, false);
                ShowCategory(categoryMisc, true);
                ShowRestoreBtn(false);
                ShowRedeemBtn(false);
                break;
        }

        ResetSelectableObject(nowTab);

        // Scroll position is set back to 1 and the dynamic bar redrawn. The wheel helper is reset
        // at the end of the frame.
        scrollbar.value = 1f;
        dynamicScrollBar.UpdateScrollBar(false);
        StartCoroutine(TSUtil.WaitForEndOfFrame(() => { scrollMouseWheel.Reset(); }));
    }

    /// <summary>
    /// 重整目前捲動面板內的選項
    /// </summary>
    public void ResetSelectableObject()
    {
        ResetSelectableObject(nowTab);
    }

    /// <summary>
    /// 重整目前捲動面板內的選項
    /// </summary>
    private void ResetSelectableObject(EnumShopTab selTab, bool inactive = false)
    {
        // Canvases are rebuilt before a selection is chosen.
        Canvas.ForceUpdateCanvases();

        Transform category = null;
        switch (selTab)
        {
            case EnumShopTab.Game:
                category = categoryUnlock;
                break;
            case EnumShopTab.Fashion:
                category = categoryFashion;
                break;
            case EnumShopTab.Misc:
                category = categoryMisc;
                break;
        }

        // Takes the first child in sibling order that is active (or any child, when inactive is
        // true) and matches a tracked item, then selects that item's current button. For example,
        // if children 0 and 1 are inactive and child 2 is tracked, child 2 gets focus. With no
        // match, focus falls to closeBtn.
        if (null != category && category.childCount > 0)
        {
            for (int ii = 0; ii < category.childCount; ++ii)
            {
                Transform trans = category.GetChild(ii);
                if (null == trans || (!inactive && !trans.gameObject.activeInHierarchy))
                {
                    continue;
                }

                for (int jj = 0; jj < itemCtrls.Count; ++jj)
                {
                    if (trans.gameObject.Equals(itemCtrls[jj].gameObject))
                    {
                        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.SetSelectObject(itemCtrls[jj].GetNowUseBtn());
                        return;
                    }
                }
            }
        }
        SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.SetSelectObject(closeBtn);
    }

    /// <summary>
    /// 重新整理商品顯示
    /// </summary>
    public void ResetProducts(bool resetScroll = true)
    {
        // Each tracked item redraws from its current data.
        for (int ii = 0; ii < itemCtrls.Count; ++ii)
        {
            itemCtrls[ii].ResetData();
        }

        // 修正骨架版面尚未初始完成的問題
        if (resetScroll)
        {
            StartCoroutine(TSUtil.WaitForEndOfFrame(() => { scrollMouseWheel.Reset(); }));
        }
    }

    /// <summary>
    /// 重新整理商品顯示 By EnumProduct
    /// </summary>
    public void ResetProduct(EnumProduct targetProduct)
    {
        // Only fashion items whose product_0 converts to an EnumProduct are compared. The first
        // match is refreshed and the search stops, so a later item with the same product is left
        // as it was.
        for (int ii = 0; ii < itemCtrls.Count; ++ii)
        {
            if (null != itemCtrls[ii].googleData)
            {
                if (EnumIAPCategory.Fashion == itemCtrls[ii].googleData.category)
                {
                    if (false == itemCtrls[ii].googleData.product_0.Equals(string.Empty))
                    {
                        EnumProduct productID;
                        if (ProductManager.GetEnumProductByString(itemCtrls[ii].googleData.product_0, out productID))
                        {
                            if (targetProduct == productID)
                            {
                                itemCtrls[ii].ResetData();
                                return;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 檢查 UI Select 結果
    /// </summary>
    private void CheckUISelectResult(string iapId)
    {
        // Closes the shop only when a select callback was given and FULL_GAME is now owned;
        // otherwise the purchase leaves the shop open. This path calls uiSelectCallback and never
        // closeCallback.
        if (null != uiSelectCallback)
        {
            if (SolvoVik.Utilities.Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME))
            {
                JoystickEnd();
                uiSelectCallback(iapId);
                Destroy(gameObject);
            }
        }
    }

    #region 商店本身控制

    /// <summary>
    /// 取得 Product 資訊完成
    /// </summary>
    private void OnRequestProductData(List<IAPProduct> products)
    {
        // The fetch can finish after this shop has been closed, even once another has opened. This
        // guard, kept by each shop, stops access to destroyed UI.
        if (false == isInstance)
        {
            Debug.LogWarning("OnRequestProductData call but gameobject is Destroy");
            return;
        }

        // 商品資料取得錯誤
        if (null == products)
        {
            ShowConnectBlock(false);
            Debug.LogWarning("OnRequestProductData products null");
            return;
        }

        // 取得所有商品資料
        for (int ii = 0; ii < itemCtrls.Count; ++ii)
        {
            if (null != itemCtrls[ii].googleData)
            {
                // Matches a store product to an item by productId against the row's iap_id. An
                // item with no match keeps its earlier data.
                IAPProduct product = products.Find(t => t.productId.Equals(itemCtrls[ii].googleData.iap_id));
                if (null != product)
                {
                    itemCtrls[ii].SetProductData(product);
                }
            }
        }

        // 如果有購買過去尋找能被取代的購買項目
        ProductManager.CheckRestoreIAP();

        // Redraws the items with the new data, then moves focus into the current tab.
        ResetProducts();
        ResetSelectableObject(nowTab);

        // 關閉連線狀態
        ShowConnectBlock(false);
    }

    /// <summary>
    /// Closes the shop without its close callback, for a caller that takes over the screen.
    /// </summary>
    public void OnForceDisable()
    {
        JoystickEnd();
        Destroy(gameObject);
    }

    /// <summary>
    /// Close
    /// </summary>
    private void OnCloseBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendShopCloseBtn();

        // 攤平繼續此關卡的相機與搖桿
        JoystickEnd();

        // closeCallback may be null when Show was given none.
        if (null != closeCallback)
        {
            closeCallback();
        }

        Destroy(gameObject);
    }

    /// <summary>
    /// restore click
    /// </summary>
    private void OnRestoreBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendShopRestoreBtn();
    }

    /// <summary>
    /// btn Redeem click
    /// </summary>
    private void OnRedeemBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendShopRedeemBtn();

        // Same layering step as the select screen: the notification goes on top, and its old index
        // is restored on cancel, success and failure.
        int oldIndex = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        // Hotkeys are off while the input dialog is open, so back or shop keys cannot close the
        // shop beneath it. The dialog callback turns them back on before anything else.
        enableHotkey = false;
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirmInput(ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, ConstValue.LOCKEY_INPUT_REDEEM, (isYes, code) =>
        {
            enableHotkey = true;
            SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendShopRedeemConfirm(isYes);
            if (isYes)
            {
                // An empty code shows the retry message without sending a request.
                if (string.IsNullOrEmpty(code))
                {
                    OnRedeemFailed(oldIndex);
                }
                else
                {
                    // While the block is up, hotkeys and the back press cannot close the shop
                    // until the result arrives.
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
            
            SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendShopRedeemSuccess(_productName);

            ProductManager.SaveProductByProductName(_productName);
        }

        // The game is saved once, after every redeemed item is recorded.
        SolvoVik.Utilities.Singleton<SaveInfoManager>.Instance.SaveGame();
        ShowConnectBlock(false);

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(
            ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_SUCCESS),
            () =>
            {
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);

                // Runs after the notification is dismissed: items redraw to show what was
                // redeemed, focus is reset and the scroll returns to its start. The shop stays
                // open whatever was redeemed.
                ResetProducts();
                ResetSelectableObject();
                scrollbar.value = 1f;
                dynamicScrollBar.UpdateScrollBar(false);
            }
        );
    }

    /// <summary>
    /// Redeem 失敗
    /// </summary>
    private void OnRedeemFailed(int oldIndex)
    {
        ShowConnectBlock(false);
        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendShopRedeemFailed();

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(
            ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_RETRY),
            () =>
            {
                // On failure only the layer order is restored, and the shop stays as it was.
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIndex);
            }
        );
    }

    /// <summary>
    /// 產品購買完成
    /// </summary>
    private void OnProductBuyDone(string iapId)
    {
        // A purchase matters here only for closing the shop through the select callback.
        CheckUISelectResult(iapId);
    }

    /// <summary>
    /// 分頁按鈕按下
    /// </summary>
    private void OnTabClick(UIShopTabBase tabBase)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        SelectTab(tabBase.theTab);
    }

    /// <summary>
    /// 按鈕選取切換
    /// </summary>
    private void OnItemSelect(GameObject selectItem)
    {
        // Centring runs only under joystick control; with other controls the scroll position is
        // left alone.
        if (EnumPlatformControl.JOYSTICK != SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.nowControl)
        {
            return;
        }
        scrollRectEnsureVisible.CenterOnItem(selectItem.transform as RectTransform);
    }

    #endregion
}
