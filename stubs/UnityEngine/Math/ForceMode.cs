// Engine stand-in: UnityEngine.ForceMode and ForceMode2D, how Rigidbody.AddForce applies a force.
namespace UnityEngine {
  public enum ForceMode {
    Force = 0,
    Impulse = 1,
    VelocityChange = 2,
    Acceleration = 5
  }

  public enum ForceMode2D {
    Force = 0,
    Impulse = 1
  }
}
