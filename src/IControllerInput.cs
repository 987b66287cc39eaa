/// <summary>
/// Interface that reads controller input as float axes and boolean button checks. It has a main
/// axis pair, an alternative pair, mouse scroll and a room axis. Action buttons are checked with
/// methods named Down. Tab navigation, next, submit, cancel and quit are checked with methods named
/// Up.
/// </summary>
public interface IControllerInput
{
    float GetHorizontalAxis();

    float GetVerticalAxis();

    float GetHorizontalAxisAlternative();

    float GetVerticalAxisAlternative();

    float GetMouseScrollAxis();

    float GetRoomVerticalAxis();

    bool IsGoToSpaceButtonDown();

    bool IsDatabaseButtonDown();

    bool IsSettingsButtonDown();

    bool IsShopButtonDown();

    bool IsSteamIapButtonDown();

    bool IsAboutUsButtonDown();

    bool IsLeaderBoardButtonDown();

    bool IsAchievementButtonDown();

    bool IsGameCenterButtonDown();

    bool IsGoToRoomButtonDown();

    bool IsScanButtonDown();

    bool IsMissionListButtonDown();

    bool IsResetPositionButtonDown();

    bool IsFilterButtonDown();
    bool IsHintButtonDown();

    bool IsMissionSwitchButtonDown();

    bool IsNextTabButtonUp();

    bool IsLastTabButtonUp();

    bool IsQuitButtonUp();

    bool IsNextButtonUp();

    bool IsSubmitButtonUp();

    bool IsCancelButtonUp();
}
