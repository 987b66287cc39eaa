/// <summary>
/// How a game goes on once its story has ended: towards the ending, or in free play.
/// </summary>
public enum EnumPostMode
{
    NORMAL,
    FREE,
}
