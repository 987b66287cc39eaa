using System;

/// <summary>
/// What one state of the guided hint shows: the nav dial pointing at the target, and the guide
/// button that takes the view to it.
/// </summary>
[Serializable]
public class HintV2Setting
{
	public bool showDirection;
	public bool showGuideBtn;
}
