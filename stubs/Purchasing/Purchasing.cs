// Stand-in for the Unity IAP types the game names: product ids per store, and the product and reason types of its listener; no store runs here, so nothing is bought.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
  public enum ProductType
  {
  }

  public enum InitializationFailureReason
  {
  }

  public enum PurchaseFailureReason
  {
  }

  public class Product
  {
  }

  /// <summary>A product's id in each store, by store name.</summary>
  public class IDs
  {
    readonly Dictionary<string, string> ids = new Dictionary<string, string>();

    public void Add(string id, params string[] stores)
    {
      foreach (string store in stores) ids[store] = id;
    }
  }
}
