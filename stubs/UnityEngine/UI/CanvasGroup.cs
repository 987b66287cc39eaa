// Engine stand-in: UnityEngine.CanvasGroup: holds the alpha and the interaction settings of a UI group.
namespace UnityEngine
{
  public sealed class CanvasGroup : Component
  {
    public float alpha { get; set; } = 1f;

    public bool interactable { get; set; } = true;

    public bool blocksRaycasts { get; set; } = true;
  }
}
