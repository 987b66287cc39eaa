// The room's screens under UIRootController in scene 0: the room HUD, the story dialog, About Us and the database;
// what they hold beyond what SceneKit.Wire makes of their fields.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the room's screens under the root and stores each on its field there: the room HUD with
/// its space and database buttons and the new-entry count, the story dialog, About Us with a link
/// button per entry, and the database. Fields set by hand are assigned before SceneKit.Wire runs on
/// a controller, and parts read from a controller's fields are reparented or labeled only after it
/// is built.
/// </summary>
public static class RoomUI
{
  public static void Build(UIRootController root)
  {
    var hud = SceneKit.Make("roomHUD", root.transform, typeof(HUDGlitch), typeof(UIRoomHUDController)).GetComponent<UIRoomHUDController>();
    root.roomHUDCtrl = hud;
    hud.goToSpaceBtn = SceneKit.Make("goToSpaceBtn", hud.transform, typeof(Animator));
    hud.databaseBtn = SceneKit.Make("databaseBtn", hud.transform, typeof(Animator));
    // The animator is the Animator component that the Make call above adds to the button.
    hud.databaseBtnAni = hud.databaseBtn.GetComponent<Animator>();
    hud.databaseNewHint = SceneKit.Make("databaseNewHint", hud.databaseBtn.transform);
    hud.databaseNewCnt = SceneKit.Make("databaseNewCnt", hud.databaseNewHint.transform, typeof(Text)).GetComponent<Text>();
    SceneKit.Wire(hud);

    BuildStoryDialog(root);

    root.aboutUsCtrl = SceneKit.Make("aboutUs", root.transform, typeof(UIAboutUsController)).GetComponent<UIAboutUsController>();
    // One button for each EnumAboutUs value, in the enum's declared order, named after the value
    // plus "Btn" and labeled with the value's name, so an array index matches that order.
    root.aboutUsCtrl.linkBtns = Array.ConvertAll((EnumAboutUs[])Enum.GetValues(typeof(EnumAboutUs)), link => {
      GameObject button = SceneKit.Make(link + "Btn", root.aboutUsCtrl.transform);
      MenuUI.Label(button, link.ToString());
      return button;
    });
    SceneKit.Wire(root.aboutUsCtrl);

    root.databaseCtrl = SceneKit.Make<UIDatabaseController>("database", root.transform);
    // Passing false keeps the template's local position and scale, not its world ones, as it moves
    // under entryRoot.
    root.databaseCtrl.entryTemplate.transform.SetParent(root.databaseCtrl.entryRoot, false);
    MenuUI.Label(SceneKit.Make("newMark", root.databaseCtrl.entryTemplate.transform), "NEW");
    MenuUI.Label(root.databaseCtrl.emptyObj, "No entries yet");
  }

  /// <summary>The story dialog: the dialogue box and the note, each with its parts and its animator, under one Next
  /// button over the screen.</summary>
  static void BuildStoryDialog(UIRootController root)
  {
    var dialog = SceneKit.Make("storyDialog", root.transform, typeof(UIStoryDialogController)).GetComponent<UIStoryDialogController>();
    root.storyDialogCtrl = dialog;
    dialog.dialogObj = SceneKit.Make("dialogObj", dialog.transform, typeof(Animator));
    dialog.dialogAnimator = dialog.dialogObj.GetComponent<Animator>();
    dialog.noteObj = SceneKit.Make("noteObj", dialog.transform, typeof(Animator));
    dialog.noteAnimator = dialog.noteObj.GetComponent<Animator>();
    // Wire runs before the loops below because they read the dialog's part fields, which nothing
    // above assigns.
    SceneKit.Wire(dialog);
    foreach (Component part in new Component[] { dialog.dialogAvatarImg, dialog.dialogAvatarName, dialog.dialogMsgText, dialog.dialogItemImg,
      dialog.dialogNext.transform, dialog.topLineObj.transform, dialog.dialogItemBg.transform, dialog.dialogItemTopBg.transform })
    {
      // Each dialogue part moves under dialogObj so that it shows and hides with the dialogue box.
      part.transform.SetParent(dialog.dialogObj.transform, false);
    }
    foreach (Component part in new Component[] { dialog.noteAvatarImg, dialog.noteAvatarName, dialog.noteMsgText, dialog.transferObj.transform })
    {
      part.transform.SetParent(dialog.noteObj.transform, false);
    }
    // Only the disable icon is made, so transferIcons holds a single entry.
    GameObject icon = SceneKit.Make(EnumDialogTransferIcon.disable.ToString(), dialog.transferObj.transform);
    dialog.transferIcons = new[] { new DialogTransferIcon { type = EnumDialogTransferIcon.disable, item = icon } };
  }
}
