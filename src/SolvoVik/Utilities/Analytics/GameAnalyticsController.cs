using GameAnalyticsSDK;

namespace SolvoVik.Utilities.Analytics
{
    /// <summary>
    /// Sends the game's events to GameAnalytics. Nothing is sent until EnableGameAnalytics(true).
    /// </summary>
    public class GameAnalyticsController : Singleton<GameAnalyticsController>
    {
        private bool isEnable = false;

        public void EnableGameAnalytics(bool enable)
        {
            isEnable = enable;
        }

        /// <summary>
        /// A design event; the id's segments are joined by colons, e.g. "Scan:Dead".
        /// </summary>
        public void SendEvent(string eventId)
        {
            if (!isEnable)
            {
                return;
            }
            GameAnalytics.NewDesignEvent(eventId);
        }

        /// <summary>
        /// A design event with a value (minutes or seconds, as the caller counts).
        /// </summary>
        public void SendEvent(string eventId, float value)
        {
            if (!isEnable)
            {
                return;
            }
            GameAnalytics.NewDesignEvent(eventId, value);
        }

        /// <summary>
        /// A purchase: currency, amount, item type, item id and where it was bought (cart type).
        /// </summary>
        public void SendBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
        {
            if (!isEnable)
            {
                return;
            }
            GameAnalytics.NewBusinessEvent(currency, amount, itemType, itemId, cartType);
        }

        /// <summary>
        /// A story's start or completion.
        /// </summary>
        public void SendProgressionEvents(GAProgressionStatus status, string progression)
        {
            if (!isEnable)
            {
                return;
            }
            GameAnalytics.NewProgressionEvent(status, progression);
        }
    }
}
