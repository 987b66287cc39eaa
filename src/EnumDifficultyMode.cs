/// <summary>
/// The difficulty a game is played at, kept in the options. NA means none chosen yet; a restart
/// writes NONE, the same value, so the choice is asked for again.
/// </summary>
public enum EnumDifficultyMode
{
    NA,
    NONE = NA,
    VERY_EASY,
    EASY,
    HARD,
    PC_2,
    PC_3,
    BOOK,
    EASY2,
    HARD2,
}
