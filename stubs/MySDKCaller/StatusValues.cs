// Stand-in for the MyGamez SDK's StatusValues: the sample screen's gold and status text, held as set.
namespace MySDKCaller
{
  public static class StatusValues
  {
    public static int totalGold;
    public static string statusText;
  }
}
