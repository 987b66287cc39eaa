using UnityEngine;

/// <summary>
/// The camera's drift after a pan: the acceleration it saved from the pan keeps it moving while
/// enabled, until reset.
/// </summary>
public class GlobalCameraDrift : MonoBehaviour
{
    public Vector3 saveAcceleration;

    public void ResetSaveAcceleration()
    {
        saveAcceleration = Vector3.zero;
    }
}
