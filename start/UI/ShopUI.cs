// The shop's screens under UIRootController in scene 0: the shop, the paywall and the episode packs, made on demand
// from their prefabs, and the locked props' purchase prompt, all showing the shop card; what they hold beyond what
// SceneKit.Wire makes of their fields.
using System.Collections.Generic;
using SolvoVik.Utilities.UGUI;
using UnityEngine;
using UnityEngine.UI;

public static class ShopUI
{
  /// <summary>The card's buttons, in the order of its EnumPackBtn.</summary>
  static readonly string[] CardButtons = { "btnBuy", "btnEquip", "btnUnequip", "btnLink", "btnFree", "btnMissionComplete",
    "btnMissionStart", "btnUnsatisfied" };

  public static void Build(UIRootController root)
  {
    GameObject card = SceneKit.Prefab("shopItem", p => Card(p.AddComponent<UIShopItemBaseCtrl>()));

    root.shopPrefab = SceneKit.Prefab("shop", p => {
      var shop = p.AddComponent<UIShopController>();
      shop.titleText = SceneKit.Make("titleText", p.transform, typeof(Text)).GetComponent<Text>();
      shop.tabGroupTrans = SceneKit.Make("tabGroup", p.transform).transform;
      shop.tabPrefab = SceneKit.Prefab<UIShopTabBase>("tab").gameObject;
      shop.scrollRect = ScrollView(p.transform, out shop.dynamicScrollBar);
      shop.scrollbar = shop.dynamicScrollBar.GetComponent<Scrollbar>();
      shop.scrollRectEnsureVisible = shop.scrollRect.gameObject.AddComponent<ScrollRectEnsureVisible>();
      shop.categoryUnlock = SceneKit.Make("categoryUnlock", shop.scrollRect.content).transform;
      shop.categoryFashion = SceneKit.Make("categoryFashion", shop.scrollRect.content).transform;
      shop.categoryMisc = SceneKit.Make("categoryMisc", shop.scrollRect.content).transform;
      shop.shopItemPrefab = card;
      SceneKit.Wire(shop);
    }).GetComponent<UIShopController>();

    root.paywallPrefab = SceneKit.Prefab("paywall", p => {
      var paywall = p.AddComponent<UIPaywallController>();
      paywall.shopItemPrefab = card;
      SceneKit.Wire(paywall);
    }).GetComponent<UIPaywallController>();

    root.extendPackPrefab = SceneKit.Prefab("extendPack", p => {
      var packs = p.AddComponent<UIExtendPacksController>();
      ScrollView(p.transform, out packs.dynamicScrollBar);
      packs.scrollbar = packs.dynamicScrollBar.GetComponent<Scrollbar>();
      var pack = SceneKit.Make("packItem", packs.dynamicScrollBar.scrollRect.content, typeof(UIPackItemBaseCtrl));
      Card(pack.GetComponent<UIPackItemBaseCtrl>());
      packs.packItemPrefab = pack;
      SceneKit.Wire(packs);
    }).GetComponent<UIExtendPacksController>();

    root.unlockCtrl = SceneKit.Make<UIUnlockController>("unlock", root.transform);
    root.unlockCtrl.shopItemPrefab = card;
  }

  /// <summary>A vertical scroll view with its content, and its scrollbar that shows while the content is longer than the view.</summary>
  static ScrollRect ScrollView(Transform parent, out UGUIDynamicScrollbar dynamicScrollBar)
  {
    var scrollRect = SceneKit.Make("scrollRect", parent, typeof(ScrollRect)).GetComponent<ScrollRect>();
    scrollRect.content = (RectTransform)SceneKit.Make("content", scrollRect.transform).transform;
    dynamicScrollBar = SceneKit.Make("scrollbar", parent, typeof(CanvasGroup), typeof(Scrollbar), typeof(UGUIDynamicScrollbar))
      .GetComponent<UGUIDynamicScrollbar>();
    dynamicScrollBar.scrollRect = scrollRect;
    scrollRect.verticalScrollbar = dynamicScrollBar.GetComponent<Scrollbar>();
    return scrollRect;
  }

  /// <summary>The shop card: its texts and images, its buttons (the price and savings on the buy button) and the pack's two include columns.</summary>
  static void Card(UIPackItemBaseCtrl card)
  {
    SceneKit.Wire(card);
    card.btns = new Button[CardButtons.Length];
    for (int i = 0; i < CardButtons.Length; i++)
    {
      card.btns[i] = SceneKit.Make(CardButtons[i], card.transform, typeof(Button), typeof(UGUINavigationCtrl)).GetComponent<Button>();
    }
    SceneKit.Nest(card.btns[0].gameObject, card.btnBuyPrice, card.btnBuySavings, card.savingBg);
    card.packIncludeList = new List<GameObject> { SceneKit.Make("includeLeft", card.transform), SceneKit.Make("includeRight", card.transform) };
    card.includeItemContentPrefab = SceneKit.Prefab<UIPackIncludeBase>("includeItem").gameObject;
    card.itemContentPrefab = SceneKit.Prefab<UIShopItemTextBase>("itemContent").gameObject;
  }
}
