// Engine stand-in: UnityEngine.Rigidbody2D: a 2D body that forces move each frame (velocity, drag, no gravity and no collisions).
namespace UnityEngine
{
  public sealed class Rigidbody2D : Component
  {
    Vector2 m_Force;

    public Vector2 velocity { get; set; }

    public float drag { get; set; }

    public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

    /// <summary>The body's mass is 1, so a force is its acceleration and an impulse its change of velocity.</summary>
    public void AddForce(Vector2 force, ForceMode2D mode)
    {
      if (mode == ForceMode2D.Impulse) velocity += force; else m_Force += force;
    }

    /// <summary>The physics step: forces change the velocity, drag slows it, and the object moves by it.</summary>
    internal override void EngineUpdate()
    {
      float dt = Time.deltaTime;
      velocity = (velocity + m_Force * dt) * Mathf.Clamp01(1f - drag * dt);
      m_Force = new Vector2();
      if (velocity != new Vector2()) transform.position += (Vector3)(velocity * dt);
    }
  }
}
