using UnityEngine;

/// <summary>
/// The glitch image effect of a camera: how strongly it glitches while enabled.
/// </summary>
public class GlitchEffect : MonoBehaviour
{
    [Range(0f, 1f)]
    public float intensity;
}
