/// <summary>
/// The difficulty a game is played at, kept in the options. NA means none chosen yet; a restart
/// writes NONE, the same value, so the choice is asked for again. The new game's choices are the
/// options' modes: BOOK is VERY_EASY, EASY2 is PC_2 and HARD2 is PC_3.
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
    BOOK = VERY_EASY,
    EASY2 = PC_2,
    HARD2 = PC_3,
}
