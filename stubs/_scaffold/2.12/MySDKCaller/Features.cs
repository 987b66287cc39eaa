// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MySDKCaller {
  public class Features {
    public static MySDKCaller.Features Instance;
    public void ShowCrossPromo(MySDKCaller.CrossPromotionDialogCallback p0) { throw new System.NotImplementedException(); }
    public void ShowToastMessage(string p0) { throw new System.NotImplementedException(); }
    public void SocialSharing(string p0, string p1) { throw new System.NotImplementedException(); }
  }
}
