// Stand-in for the MyGamez SDK's Features: toasts, sharing and the cross-promotion dialog are only logged.
using UnityEngine;

namespace MySDKCaller
{
  public class CrossPromotionDialogCallback
  {
  }

  public class Features
  {
    static readonly Features instance = new Features();

    public static Features Instance { get { return instance; } }

    public void ShowToastMessage(string message) { Debug.Log("[MySDK] toast: " + message); }

    public void SocialSharing(string text, string imagePath) { Debug.Log("[MySDK] share: " + text + " " + imagePath); }

    public void ShowCrossPromo(CrossPromotionDialogCallback callback) { Debug.Log("[MySDK] ShowCrossPromo"); }
  }
}
