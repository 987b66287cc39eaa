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
    /// runs first; the game is saved once it has, so the next start continues it.
    /// </summary>
    public void PreStartGame()
    {
        spaceCtrl.Init();
        TSRootBehaviour<AudioController>.Instance.PlayBGM(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoomBGM);
        if (Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.INTRO_CUTSCENE))
        {
            Singleton<SaveInfoManager>.Instance.SaveGame();
        }
        roomCtrl.canMoveCamera = true;
        TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.Show(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
    }
}
