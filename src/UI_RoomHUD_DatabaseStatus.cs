using UnityEngine;

/// <summary>
/// The database button's status: its NEW effect shows while the collection holds entries not
/// seen yet.
/// </summary>
public class UI_RoomHUD_DatabaseStatus : MonoBehaviour
{
    public GameObject newEffect;

    public void DataNew(bool haveNew)
    {
        newEffect.SetActive(haveNew);
    }
}
