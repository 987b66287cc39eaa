using System;

/// <summary>
/// One entry of SolarInfoController's list of the solar system's planets; the list holds no data
/// the game reads yet.
/// </summary>
[Serializable]
public class SolarInfo
{
}
