using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tells its owner when the controller's selection lands on this object, so a list can scroll to it.
/// </summary>
public class UGUINavigationCtrl : MonoBehaviour, ISelectHandler
{
    public Action<GameObject> onSelect;

    public void OnSelect(BaseEventData eventData)
    {
        if (null != onSelect)
        {
            onSelect(gameObject);
        }
    }
}
