// Stand-in for the Google Play Games plugin's events client interface.
namespace GooglePlayGames.BasicApi.Events
{
  public interface IEventsClient
  {
    void IncrementEvent(string eventId, uint stepsToIncrement);
  }
}
