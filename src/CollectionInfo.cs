using System;

/// <summary>
/// An entry of the collection (the database): a collected planet, found by its star
/// (collectionId is the starId), or a memory, a cutscene the player has seen (collectionId is the
/// cutscene name, isMemory set, no star). isNew stays set until the player has looked at it.
/// </summary>
[Serializable]
public class CollectionInfo : StarInfo {
  public string collectionId;
  public string planetName;
  public bool isMemory;
  public bool isNew;
}
