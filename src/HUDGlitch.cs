using UnityEngine;

/// <summary>
/// The HUD's glitch once the blackout has begun: the UI camera glitches while the HUD shows it.
/// </summary>
public class HUDGlitch : MonoBehaviour
{
    [Range(0f, 1f)]
    public float intensity = 0.5f;

    public void ExecuteGlitch(bool isGlitch)
    {
        TSRootBehaviour<CameraGroupController>.Instance.EnableGlitch(isGlitch);
        if (isGlitch)
        {
            TSRootBehaviour<CameraGroupController>.Instance.SetGlitch(intensity);
        }
    }
}
