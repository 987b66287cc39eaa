/// <summary>
/// The KDDI market's licence check of another version of the game: OnAuthorizeLicenseCallback
/// reports its result to it. This version does not run the check.
/// </summary>
public class KddiHelper
{
}
