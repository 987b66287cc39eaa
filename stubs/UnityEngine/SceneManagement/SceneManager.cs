// Engine stand-in: the namespace UnityEngine.SceneManagement, which EnumGameProgress.cs imports and uses nothing from (scenes load through Application.LoadLevel).
namespace UnityEngine.SceneManagement
{
  internal static class SceneManager
  {
  }
}
