// Engine stand-in: UnityEngine.Bounds, an axis-aligned box (a center and a size).
namespace UnityEngine {
  public struct Bounds {
    private Vector3 m_Center;
    private Vector3 m_Size;

    public Bounds(Vector3 center, Vector3 size) {
      m_Center = center;
      m_Size = size;
    }

    public Vector3 center { get { return m_Center; } set { m_Center = value; } }
    public Vector3 size { get { return m_Size; } set { m_Size = value; } }
  }
}
