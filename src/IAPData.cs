// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IAPData {
  public EnumIAPCategory category;
  public string avatarIcon;
  public string completeCollectionID;
  public string condition;
  public string conditionDescription;
  public string description;
  public string directBuy_Content;
  public string frameColor;
  public string iap_id;
  public string id;
  public string image;
  public string includeItemDescription;
  public string product_0;
  public string shortDescription;
  public string storyId;
  public string title;
  public string url;
  public string visible;
}
