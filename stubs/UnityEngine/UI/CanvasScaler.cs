// Engine stand-in: UnityEngine.UI.CanvasScaler: holds how the canvas would scale to the screen.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
  [RequireComponent(typeof(Canvas))]
  public class CanvasScaler : UIBehaviour
  {
    public float matchWidthOrHeight { get; set; }
  }
}
