// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryReportData {
  public EnumStoryReportType type;
  public string avatar;
  public string dialoguer;
  public string heroAni;
  public string heroineAni;
  public string item;
  public string locKey;
}
