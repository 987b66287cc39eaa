// Engine stand-in: UnityEngine.EventSystems.PhysicsRaycaster: a component the game turns on and off; raycasts hit nothing.
namespace UnityEngine.EventSystems
{
  public class PhysicsRaycaster : UIBehaviour
  {
  }
}
