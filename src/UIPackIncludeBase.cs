/*
 * Fills one row of a pack's contents. It sets the description text and picks an icon by type from
 * iconList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPackIncludeBase : MonoBehaviour
{
    [SerializeField] Text description;
    [SerializeField] Image icon;
    [SerializeField] List<Sprite> iconList = new List<Sprite> ();

    void Awake ()
    {

    }

    void Start ()
    {

    }

    public void Init (string type, string content)
    {
        description.text = content;

        // iconList is indexed by the include-icon enum value, so it needs an entry at each such
        // index. Any other type keeps the current sprite.
        switch (type)
        {
            case "FASHION":
                icon.sprite = iconList[(int)UIPackItemBaseCtrl.EnumUIPackIncludeIcon.IconFashion];
                break;

            case "MISSION":
                icon.sprite = iconList[(int)UIPackItemBaseCtrl.EnumUIPackIncludeIcon.IconMission];
                break;
        }
    }
}
