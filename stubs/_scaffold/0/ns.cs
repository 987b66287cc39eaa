namespace Prime31 { internal static class Placeholder { } }
namespace TinyJSON { internal static class Placeholder { } }
namespace DG.Tweening.Core { internal static class Placeholder { } }
namespace DG.Tweening.Plugins.Options { internal static class Placeholder { } }
