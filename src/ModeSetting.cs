using System;

/// <summary>
/// The guided hint's tuning for one difficulty: what each hint state shows (hintV2Setting, one
/// entry a state), the seconds of searching before state 2 and then state 3 (a random time between
/// min and max), the guide button's cooldown, and the seconds after which a paused game in state 3
/// reminds the player of the target.
/// </summary>
[Serializable]
public class ModeSetting
{
	public HintV2Setting[] hintV2Setting;
	public float directMinTime;
	public float directMaxTime;
	public float lockState2MinTime;
	public float lockState2MaxTime;
	public float lockState3MinTime;
	public float lockState3MaxTime;
	public double foundStarIntervalSec;
	public float guideBtnCooldown;
}
