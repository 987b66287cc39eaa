// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MySDKCaller {
  public class RewardSystem {
    public static MySDKCaller.RewardSystem Instance;
    public int GetConsecutiveDay() { throw new System.NotImplementedException(); }
    public int GetDailyReward() { throw new System.NotImplementedException(); }
    public int GetNextDayReward() { throw new System.NotImplementedException(); }
    public void SetDailyRewardGiven() { throw new System.NotImplementedException(); }
      public enum RewardState { DISABLED }
}
}
