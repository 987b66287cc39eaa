// Engine stand-in: UnityEngine.RectTransform: a UI transform that holds its size and offsets; no layout is computed.
namespace UnityEngine
{
  public sealed class RectTransform : Transform
  {
    public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
    public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
    public Vector2 pivot = new Vector2(0.5f, 0.5f);
    public Vector2 sizeDelta = new Vector2(100f, 100f);

    internal RectTransform() { }

    public Vector2 anchoredPosition
    {
      get { return localPosition; }
      set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }

    public Rect rect
    {
      // The size is always sizeDelta here, and anchors are ignored; in Unity, when the anchors are
      // apart, the size also includes the parent's span between them.
      get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
    }

    public Vector2 offsetMin
    {
      get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
      set
      {
        Vector2 offset = value - offsetMin;
        sizeDelta -= offset;
        anchoredPosition += Vector2.Scale(offset, Vector2.one - pivot);
      }
    }

    public Vector2 offsetMax
    {
      get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
      set
      {
        Vector2 offset = value - offsetMax;
        sizeDelta += offset;
        anchoredPosition += Vector2.Scale(offset, pivot);
      }
    }
  }
}
