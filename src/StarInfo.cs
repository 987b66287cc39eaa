using System;

/// <summary>
/// A scanned star kept in the save: which star, and the system name it carries (the name the
/// player gave it).
/// </summary>
[Serializable]
public class StarInfo {
  public string starId;
  public string systemName;
}
