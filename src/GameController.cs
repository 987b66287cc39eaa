using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// Runs the game in the "Game" scene: the ship's room and the telescope's space, the story and the
/// products the player owns. Its parts are split by area over GameController.*.cs.
/// </summary>
public partial class GameController : TSRootBehaviour<GameController>
{
    public RoomController roomCtrl;
    public SpaceController spaceCtrl;

    /// <summary>
    /// Starts the game once the scene has loaded: the space is made ready and hidden, and the
    /// player is put in the room as the save left it, with its HUD and music. A new game's opening
    /// story plays first; it ends its INTRO_CUTSCENE step and saves, so the next start continues.
    /// </summary>
    public void PreStartGame()
    {
        spaceCtrl.Init();
        TSRootBehaviour<AudioController>.Instance.PlayBGM(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoomBGM);
        if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.INTRO_CUTSCENE))
        {
            CheckStoryProgress(ConstValue.OPENING_STORYID, EnterRoom, true);
            return;
        }
        EnterRoom();
    }

    void EnterRoom()
    {
        roomCtrl.canMoveCamera = true;
        TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.Show(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
    }
}
