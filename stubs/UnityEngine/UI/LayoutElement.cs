// Engine stand-in: UnityEngine.UI.LayoutElement: holds the sizes a layout would give the element.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  [RequireComponent(typeof(RectTransform))]
  public class LayoutElement : UIBehaviour
  {
    public virtual float preferredWidth { get; set; } = -1f;

    public virtual float preferredHeight { get; set; } = -1f;
  }
}
