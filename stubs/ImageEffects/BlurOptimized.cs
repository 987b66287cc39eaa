// Stand-in for Unity Standard Assets' BlurOptimized image effect: a camera component; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
  public class BlurOptimized : MonoBehaviour
  {
  }
}
