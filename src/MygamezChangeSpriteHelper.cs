/*
 * Declares a two-value version enum and a component that fetches its Image on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public enum EnumIAPVersion
{
    General,
    MyGamez
}

public class MygamezChangeSpriteHelper : MonoBehaviour
{
    public Sprite logoCn;

    private void Awake()
    {
var image = gameObject.GetComponent<Image>();
    }
}
