// DOTween replacement: the namespace DG.Tweening.Plugins.Options, which UIStoryDialogController.cs imports and names nothing from.
namespace DG.Tweening.Plugins.Options {
  internal static class OptionsNamespace {
  }
}
