// Stand-in for the Google Play Games plugin's BasicApi types that the game's plugin sources name (player stats, client configuration, status codes, video capture); they carry nothing here.
namespace GooglePlayGames.BasicApi
{
  public class PlayerStats
  {
  }

  public class PlayGamesClientConfiguration
  {
  }

  public enum CommonStatusCodes
  {
  }

  public enum ResponseStatus
  {
  }
}

namespace GooglePlayGames.BasicApi.Video
{
  public class VideoCapabilities
  {
  }

  public class VideoCaptureState
  {
  }
}
