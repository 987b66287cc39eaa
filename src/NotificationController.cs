using UnityEngine;

/// <summary>
/// The local notifications. MainController holds it, and nothing asks it for any yet.
/// </summary>
public class NotificationController : MonoBehaviour
{
}
