using System.Collections.Generic;

/// <summary>
/// The analytics record, saved by AnalyticManager under ANALYTICINFO (on pause and on restart), so
/// once-only events stay once-only across runs and play time adds up across sessions.
/// </summary>
public class AnalyticInfo
{
    /// <summary>
    /// True once the FirstLaunch event is sent.
    /// </summary>
    public bool firstLaunch = false;
    /// <summary>
    /// True once the first change of difficulty is sent.
    /// </summary>
    public bool firstChangeGameMode = false;
    /// <summary>
    /// True once the first answer to a prop's purchase wall is sent.
    /// </summary>
    public bool firstPropIAPwallSelect = false;
    /// <summary>
    /// True once the first paywall answer is sent.
    /// </summary>
    public bool paywallSelect = false;
    /// <summary>
    /// True once the first version choice on the select screen is sent.
    /// </summary>
    public bool uiSelected = false;
    /// <summary>
    /// Seconds played in all, counted by physics steps.
    /// </summary>
    public float playSec = 0f;
    /// <summary>
    /// Seconds played since the last found star.
    /// </summary>
    public float deltaSec = 0f;
    /// <summary>
    /// The ids of the once-only events already sent.
    /// </summary>
    public HashSet<string> sentOnceEvents = new HashSet<string>();
}
