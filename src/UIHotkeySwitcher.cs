using UnityEngine;

/// <summary>
/// The hint of a key that switches the shop's tabs, shown beside the tab buttons.
/// </summary>
public class UIHotkeySwitcher : MonoBehaviour
{
}
