// Engine stand-in: UnityEngine.Rigidbody: a body that forces move each frame (velocity, drag, no gravity and no collisions).
namespace UnityEngine
{
  public sealed class Rigidbody : Component
  {
    Vector3 m_Force;

    public Vector3 velocity { get; set; }

    public float drag { get; set; }

    /// <summary>Held only: nothing falls here.</summary>
    public bool useGravity { get; set; } = true;

    /// <summary>The body's mass is 1, so a force is its acceleration and an impulse its change of velocity.</summary>
    public void AddForce(Vector3 force, ForceMode mode)
    {
      if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange) velocity += force; else m_Force += force;
    }

    /// <summary>The physics step: forces change the velocity, drag slows it, and the object moves by it.</summary>
    internal override void EngineUpdate()
    {
      float dt = Time.deltaTime;
      velocity = (velocity + m_Force * dt) * Mathf.Clamp01(1f - drag * dt);
      m_Force = Vector3.zero;
      if (velocity != Vector3.zero) transform.position += velocity * dt;
    }
  }
}
