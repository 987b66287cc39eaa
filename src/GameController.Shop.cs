// SCAFFOLD (generated from shared/gaps.md; replace with real code)

/// <summary>
/// The products the player owns, shown in the room and on the hero.
/// </summary>
public partial class GameController
{
  public void ResetAllIAPProduct() { throw new System.NotImplementedException(); }
  public void UpdateIAPProduct(EnumProduct p0, bool p1) { throw new System.NotImplementedException(); }
}
