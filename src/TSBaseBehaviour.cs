/// <summary>
/// The base the game's behaviours derive from: TSBehaviour's cached transform and game object
/// handles, under the name its subclasses use.
/// </summary>
public class TSBaseBehaviour : TSBehaviour
{
}
