using System;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tab button of the shop: it names its tab, marks it while it is the one shown and reports its
/// clicks to the shop.
/// </summary>
public class UIShopTabBase : MonoBehaviour
{
    public EnumShopTab theTab;
    public Text titleText;
    public GameObject selectObj;

    private Action<UIShopTabBase> onClick;

    private void Awake()
    {
        EventTriggerListener.Get(gameObject).onClick = OnTabClick;
    }

    public void Init(EnumShopTab tab, Action<UIShopTabBase> clickCallback)
    {
        theTab = tab;
        onClick = clickCallback;
        name = tab.ToString();
        titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIShop_Title_" + tab);
    }

    public void SetSelect(EnumShopTab nowTab)
    {
        selectObj.SetActive(nowTab == theTab);
    }

    private void OnTabClick(GameObject obj)
    {
        if (null != onClick)
        {
            onClick(this);
        }
    }
}
