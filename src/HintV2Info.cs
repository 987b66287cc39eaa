using System;

/// <summary>
/// The guided hint in progress, saved apart from the game: the star it leads to, its state (1 to 3),
/// the seconds searched in that state and the seconds the state lasts, and when the game was last
/// paused with the hint running (UTC ticks, 0: not paused).
/// </summary>
[Serializable]
public class HintV2Info
{
	public bool isProcess;
	public string nowStarId = string.Empty;
	public int state;
	public float stateTime;
	public float stateLimit;
	public long pauseTicks;
}
