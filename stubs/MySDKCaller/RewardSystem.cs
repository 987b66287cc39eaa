// Stand-in for the MyGamez SDK's daily rewards: with no SDK server there is no reward (DISABLED) and no streak.
namespace MySDKCaller
{
  public class RewardSystem
  {
    public enum RewardState
    {
      DISABLED
    }

    static readonly RewardSystem instance = new RewardSystem();

    public static RewardSystem Instance { get { return instance; } }

    public int GetConsecutiveDay() { return 0; }

    public int GetDailyReward() { return (int)RewardState.DISABLED; }

    public int GetNextDayReward() { return 0; }

    public void SetDailyRewardGiven() { }
  }
}
