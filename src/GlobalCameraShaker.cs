using UnityEngine;

/// <summary>
/// Marks the camera that the game shakes.
/// </summary>
public class GlobalCameraShaker : MonoBehaviour
{
}
