/// <summary>
/// The event categories; each name is the first segment of a GameAnalytics event id, as in
/// "SpaceEvents:FoundStar:S01".
/// </summary>
public enum EnumAnalytic
{
    Game,
    MenuButton,
    RoomButton,
    SpaceButton,
    SpaceEvents,
    Scan,
    SubMission,
    Database,
    Option,
    AboutUs,
    Talk,
    IAP
}
