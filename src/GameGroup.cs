/// <summary>
/// The group of builds this one belongs to; its name keys the remote settings and is sent with
/// the survey link.
/// </summary>
public enum GameGroup
{
    Mobile,
}
