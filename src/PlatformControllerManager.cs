using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SolvoVik.Utilities;

/// <summary>
/// Turns keys, buttons and sticks into the game's events once a frame. Each on* event fires with
/// true on the frame its button (named in SRInput) goes down, so a held button fires once.
/// Back (Cancel) and Submit go only to the handler registered last, the dialog on top. It also
/// sets the UI selection and keeps a stack of it for dialogs.
/// </summary>
public class PlatformControllerManager : Singleton<PlatformControllerManager>
{
    /// <summary>
    /// The move axes (Horizontal, Vertical) every frame; a zero vector means no move.
    /// </summary>
    public Action<Vector3> onSpaceMove;

    public Action<bool> onSpaceDown;
    public Action<bool> onDatabaseDown;
    public Action<bool> onSettingDown;
    public Action<bool> onShopDown;
    public Action<bool> onSteamIAPDown;
    public Action<bool> onAboutUsDown;
    public Action<bool> onLeaderboard;
    public Action<bool> onAchievement;
    public Action<bool> onGameCenter;
    public Action<bool> onRoomDown;
    public Action<bool> onScanDown;
    public Action<bool> onMissionDown;
    public Action<bool> onRepositionDown;
    public Action<bool> onFilterDown;
    public Action<bool> onNextTab;
    public Action<bool> onLastTab;
    public Action<bool> onNextDown;
    public Action<bool> onQuit;

    public EnumPlatformControl nowControl = EnumPlatformControl.MOUSE_KEYBOARD;

    /// <summary>
    /// The EventSystem whose selection this sets; MainController gives it at start.
    /// </summary>
    public EventSystem eventSystem;

    List<Action<bool>> backDownHandlers = new List<Action<bool>>();
    List<Action<bool>> submitHandlers = new List<Action<bool>>();
    Stack<GameObject> selectObjects = new Stack<GameObject>();

    void Update()
    {
        CheckButtonDown(SRInput.Space, onSpaceDown);
        CheckButtonDown(SRInput.Database, onDatabaseDown);
        CheckButtonDown(SRInput.Setting, onSettingDown);
        CheckButtonDown(SRInput.Shop, onShopDown);
        CheckButtonDown(SRInput.SteamIAP, onSteamIAPDown);
        CheckButtonDown(SRInput.AboutUs, onAboutUsDown);
        CheckButtonDown(SRInput.Leaderboard, onLeaderboard);
        CheckButtonDown(SRInput.Achievement, onAchievement);
        CheckButtonDown(SRInput.GameCenter, onGameCenter);
        CheckButtonDown(SRInput.Room, onRoomDown);
        CheckButtonDown(SRInput.Scan, onScanDown);
        CheckButtonDown(SRInput.Mission, onMissionDown);
        CheckButtonDown(SRInput.Reposition, onRepositionDown);
        CheckButtonDown(SRInput.Filter, onFilterDown);
        CheckButtonDown(SRInput.NextTab, onNextTab);
        CheckButtonDown(SRInput.LastTab, onLastTab);
        CheckButtonDown(SRInput.Next, onNextDown);
        CheckButtonDown(SRInput.Quit, onQuit);

        CheckButtonDown(SRInput.Cancel, LastHandler(backDownHandlers));
        CheckButtonDown(SRInput.Submit, LastHandler(submitHandlers));

        if (null != onSpaceMove)
        {
            onSpaceMove(new Vector3(Input.GetAxis(SRInput.Horizontal.Name), Input.GetAxis(SRInput.Vertical.Name), 0f));
        }
    }

    void CheckButtonDown(TypeSafe.InputAxis button, Action<bool> onDown)
    {
        if (null != onDown && Input.GetButtonDown(button.Name))
        {
            onDown(true);
        }
    }

    Action<bool> LastHandler(List<Action<bool>> handlers)
    {
        return handlers.Count > 0 ? handlers[handlers.Count - 1] : null;
    }

    /// <summary>
    /// True on the frame the Android back key (Escape) goes down.
    /// </summary>
    public bool AndroidBackBtnDown()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }

    /// <summary>
    /// Puts the handler on top: it alone gets Cancel until it is deregistered or another is
    /// registered.
    /// </summary>
    public void RegisterOnBackDown(Action<bool> onBackDown)
    {
        backDownHandlers.Remove(onBackDown);
        backDownHandlers.Add(onBackDown);
    }

    /// <summary>
    /// Removes the handler wherever it stands; the one below it on the stack gets Cancel again.
    /// </summary>
    public void DeregisterOnBackDown(Action<bool> onBackDown)
    {
        backDownHandlers.Remove(onBackDown);
    }

    /// <summary>
    /// Puts the handler on top: it alone gets Submit until it is deregistered or another is
    /// registered.
    /// </summary>
    public void RegisterOnSubmit(Action<bool> onSubmit)
    {
        submitHandlers.Remove(onSubmit);
        submitHandlers.Add(onSubmit);
    }

    public void DeregisterOnSubmit(Action<bool> onSubmit)
    {
        submitHandlers.Remove(onSubmit);
    }

    public void SetSelectObject(GameObject selectObj)
    {
        if (null == eventSystem)
        {
            return;
        }
        eventSystem.SetSelectedGameObject(selectObj);
    }

    /// <summary>
    /// Saves the current selection; the next PopSelectObject selects it again.
    /// </summary>
    public void PushSelectObject()
    {
        selectObjects.Push(null == eventSystem ? null : eventSystem.currentSelectedGameObject);
    }

    /// <summary>
    /// Selects what the last PushSelectObject saved; with nothing saved the selection stays.
    /// </summary>
    public void PopSelectObject()
    {
        if (selectObjects.Count == 0)
        {
            return;
        }
        SetSelectObject(selectObjects.Pop());
    }

    /// <summary>
    /// Deselects the current selection.
    /// </summary>
    public void CleanSelectObj()
    {
        SetSelectObject(null);
    }

    /// <summary>
    /// Turns every Selectable under the object on or off, so the player cannot reach them while
    /// another screen works.
    /// </summary>
    public void SetSelectTableInteractable(GameObject root, bool interactable)
    {
        foreach (Selectable selectable in root.GetComponentsInChildren<Selectable>(true))
        {
            selectable.interactable = interactable;
        }
    }
}
