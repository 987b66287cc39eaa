// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;

/// <summary>
/// The room and the story.
/// </summary>
public partial class GameController
{
  public bool isTutorial;
  public void CheckStoryProgress(string p0, Action p1) { throw new System.NotImplementedException(); }
  public void CheckStoryProgress(string p0, Action p1, bool p2) { throw new System.NotImplementedException(); }
  public void SetRoomInteractionActive(bool p0) { throw new System.NotImplementedException(); }
}
