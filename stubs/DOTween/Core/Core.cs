// DOTween replacement: the namespace DG.Tweening.Core, which UIStoryDialogController.cs imports and names nothing from.
namespace DG.Tweening.Core {
  internal static class CoreNamespace {
  }
}
