using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One choice on the mode screen: its icon, title and description, and the mode it picks.
/// </summary>
public class UIModeBtnBase : MonoBehaviour
{
    public class Setting
    {
        public int Mode;
        public string TitleLocalKey;
        public string DescriptionLocalKey;
        public TypeSafe.Resource<Texture2D> UiTexture;
    }

    public RawImage icon;
    public Text title;
    public Text description;

    [HideInInspector]
    public int mode;

    public void Init(Setting setting)
    {
        mode = setting.Mode;
        icon.texture = setting.UiTexture.Load();
        title.text = LocalizationManager.Instance.GetLocalizationString(setting.TitleLocalKey);
        // An empty key leaves the description blank.
        description.text = string.IsNullOrEmpty(setting.DescriptionLocalKey) ? string.Empty
            : LocalizationManager.Instance.GetLocalizationString(setting.DescriptionLocalKey);
    }
}
