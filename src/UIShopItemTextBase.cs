using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of text on a shop card, with the dot that can mark it.
/// </summary>
public class UIShopItemTextBase : MonoBehaviour
{
    public GameObject dotObj;
    public Text showText;
}
