using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities.GoogleData;

public class IAPDataView : GoogleDataBase<IAPData>
{
	/// <summary>
	/// 取得基本商品的所有IAPID
	/// </summary>
	/// <returns>The IAP IDS.</returns>
	public string[] GetIAPIDs()
	{
		List<string> productIdentifierList = new List<string>();

		// Rows with null or empty iap_id are left out; duplicate ids are kept.
		var result = datas.FindAll(t => !string.IsNullOrEmpty(t.iap_id));
		for(int i = 0;i < result.Count;i++)
		{
			productIdentifierList.Add(result[i].iap_id);
		}
		return productIdentifierList.ToArray();
	}

	/// <summary>
	/// 取得商品
	/// </summary>
	/// <returns>The IAP data by identifier.</returns>
	/// <param name="id">id</param>
	public IAPData GetIAPDataById(string id)
	{
		// Returns null when nothing matches; a row with null id before the match throws.
		return datas.Find(t => t.id.Equals(id));
	}

	/// <summary>
	/// 由IAPID取得商品
	/// </summary>
	/// <returns>The IAP data by I AP I.</returns>
	/// <param name="IAPID">IAPID</param>
	public IAPData GetIAPData(string IAPID)
	{
		// Same rule on iap_id: null if unmatched, and a row with null iap_id before the match
		// throws.
		return datas.Find(t => t.iap_id.Equals(IAPID));
	}
}
