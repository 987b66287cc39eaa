using UnityEngine;

/// <summary>
/// The frame rate display that MainController links to; nothing shows it in the player.
/// </summary>
public class FPSUGui : MonoBehaviour
{
}
