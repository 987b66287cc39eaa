// Stand-in for the Colorful camera effects the game toggles: components that hold their values; nothing is drawn.
using UnityEngine;

namespace Colorful
{
  public class ChannelMixer : MonoBehaviour
  {
  }

  public class DirectionalBlur : MonoBehaviour
  {
  }

  public class DoubleVision : MonoBehaviour
  {
    public float Amount;
  }

  public class HueSaturationValue : MonoBehaviour
  {
  }

  public class RadialBlur : MonoBehaviour
  {
  }
}
