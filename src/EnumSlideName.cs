/// <summary>
/// Slide cutscenes, by the name of their resource.
/// </summary>
public enum EnumSlideName
{
    Slide_Demo,
    MakoNote_End,
}
