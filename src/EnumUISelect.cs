/// <summary>
/// The version chosen on the select screen, sent as an analytics label by name.
/// </summary>
public enum EnumUISelect
{
    Free,
    Unlock
}
