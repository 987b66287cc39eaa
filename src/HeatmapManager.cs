/*
 * Records heatmap events through HeatmapEvent.Send, either as-is or with the seconds since a
 * resettable timer that starts at Awake and is measured in time since the level loaded.
 */
using UnityAnalyticsHeatmap;

public class HeatmapManager : SolvoVik.Utilities.Singleton<HeatmapManager>
{
    private float time;
    private static readonly float MaxLogTime = 90f;

    public float DeltaTime
    {
        get
        {
            return UnityEngine.Time.timeSinceLevelLoad - time;
        }
    }

    void Awake()
    {
        ResetTimer();
    }

    public void ResetTimer()
    {
        time = UnityEngine.Time.timeSinceLevelLoad;
    }

    public void LogTimeEvent(string eventName, UnityEngine.Transform transform)
    {
        var timeDelta = DeltaTime;

        // Events 90 seconds or more after the last reset are dropped, not sent.
        if(timeDelta < MaxLogTime)
        {
            HeatmapEvent.Send(eventName, transform, timeDelta);
        }
    }

    public void LogEvent(string eventName, UnityEngine.Transform transform)
    {
        HeatmapEvent.Send(eventName, transform);
    }

    public void LogEvent(string eventName, UnityEngine.Vector3 position)
    {
        HeatmapEvent.Send(eventName, position);
    }
}
