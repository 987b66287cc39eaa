// Stand-in for the Google Play Games plugin's Java-binding wrappers (Com.Google.Android.Gms.*) that the game's Stats sources name.
namespace Com.Google.Android.Gms.Common.Api
{
  public class GoogleApiClient
  {
  }

  public interface PendingResult<R>
  {
  }

  public interface Result
  {
  }
}

namespace Com.Google.Android.Gms.Games.Stats
{
  public class Stats_LoadPlayerStatsResultObject
  {
  }
}
