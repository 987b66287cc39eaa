using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UITabIconChecker : MonoBehaviour {
    public Sprite steamImg;

    private void Awake()
    {
        var photo = GetComponent<Image>();
        #if ENABLE_STEAM && !UNITY_EDITOR
        photo.sprite = steamImg;
        #endif
    }
}
