// Engine stand-in: UnityEngine.Sprite: a part of a texture with its size in pixels and in world units; a blank one (from Resources) has no size.
namespace UnityEngine
{
  public sealed class Sprite : Object
  {
    Rect m_Rect;
    Vector2 m_Pivot;
    float m_PixelsPerUnit = 100f;

    internal Sprite() { }

    /// <summary>pivot is relative to the rect (0..1), as in Unity.</summary>
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
    {
      return new Sprite { m_Rect = rect, m_Pivot = pivot, m_PixelsPerUnit = pixelsPerUnit };
    }

    public Rect rect { get { return m_Rect; } }

    /// <summary>The sprite's box in its own space, in world units, around its pivot.</summary>
    public Bounds bounds
    {
      get
      {
        var size = new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0f);
        var center = new Vector3((0.5f - m_Pivot.x) * size.x, (0.5f - m_Pivot.y) * size.y, 0f);
        return new Bounds(center, size);
      }
    }
  }
}
