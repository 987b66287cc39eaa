// Engine stand-in: UnityEngine.Canvas: the root of a UI; nothing is drawn, so there is no layout to bring up to date.
namespace UnityEngine
{
  [RequireComponent(typeof(RectTransform))]
  public sealed class Canvas : Behaviour
  {
    public static void ForceUpdateCanvases() { }
  }
}
