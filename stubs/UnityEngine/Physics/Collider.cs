// Engine stand-in: UnityEngine.Collider and BoxCollider: shapes that hold their place on an object; nothing collides and no trigger fires.
namespace UnityEngine
{
  public class Collider : Component
  {
  }

  public sealed class BoxCollider : Collider
  {
  }
}
