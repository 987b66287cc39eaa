using System.Collections.Generic;

/// <summary>
/// The redeem server's answer to an accepted code, as JSON: {"Items": ["FULL_GAME"]}. Each item is
/// an EnumProduct name.
/// </summary>
public class RedeemResult
{
    public List<string> Items = new List<string>();
}
