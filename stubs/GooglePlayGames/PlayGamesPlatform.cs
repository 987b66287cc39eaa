// Stand-in for the Google Play Games plugin's PlayGamesPlatform: a sign-in service where nobody is signed in, so events are refused.
using GooglePlayGames.BasicApi.Events;
using UnityEngine;

namespace GooglePlayGames
{
  public class PlayGamesPlatform
  {
    sealed class EventsClient : IEventsClient
    {
      public void IncrementEvent(string eventId, uint stepsToIncrement)
      {
        Debug.Log("PlayGamesPlatform: event refused (nobody signed in): " + eventId);
      }
    }

    static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
    readonly IEventsClient events = new EventsClient();

    public static PlayGamesPlatform Instance { get { return instance; } }

    public IEventsClient Events { get { return events; } }

    public bool IsAuthenticated() { return false; }
  }
}
