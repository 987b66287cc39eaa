/*
 * Fetches remote game settings and platform discounts over HTTP and stores them in fields other
 * code can read. Initialize resets the discount table to empty and sends both requests, and each
 * reply arrives through its own callback. Each callback ignores non-200 statuses and logs bad JSON
 * instead of throwing, so a failed load leaves the earlier values in place.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;

public class GameSettingController : Singleton<GameSettingController> {

	[Range(0,100)]
	public float surveyShowPercent = 0;

	public bool enableRedeem = false;

	public IDictionary<string, string> discountSetting{ get; private set; }

	public void Initialize(){
		// Until the discount reply succeeds, readers see this empty table rather than null.
		this.discountSetting = new Dictionary<string, string>();

		HttpManager.Instance.SendRequest(new WWW(ConstValue.SETTING_LINK), this.OnSettingLoaded);
		HttpManager.Instance.SendRequest(new WWW(ConstValue.DISCOUNT_LINK), this.OnDiscountLoaded);
	}

	private void OnSettingLoaded(int statusCode, string text){

		if (statusCode != 200)
			return;

		try{
			Dictionary<string, GameSetting> settingsByGroup =  JsonConvert.DeserializeObject<Dictionary<string, GameSetting>>(text);
			if (settingsByGroup != null){
				// The reply is keyed by group name and only this game's group is read; if it is
				// missing, the inspector values stay.
				string groupStr = ConstValue.GAME_GROUP.ToString();
				if (settingsByGroup.ContainsKey(groupStr)){
					GameSetting setting = settingsByGroup[groupStr];
					this.surveyShowPercent = setting.surveyShowPercent;
					this.enableRedeem = setting.enableRedeem;
				}
			}
		}catch (Exception ex){
			Debug.Log(ex.Message);
		}
	}

	private void OnDiscountLoaded(int statusCode, string text){
		if (statusCode != 200)
			return;

		try{
			IDictionary<string, IDictionary<string, string>> discountsByPlatform =  JsonConvert.DeserializeObject<IDictionary<string, IDictionary<string, string>>>(text);
			if (discountsByPlatform != null){
				string os = "android";
				if (!string.IsNullOrEmpty(os)){
					if (discountsByPlatform.ContainsKey(os)){
						this.discountSetting = discountsByPlatform[os];
					}
				}
			}
		}
		catch (Exception ex){
			Debug.Log(ex.Message);
		}
		finally{
			// A reply whose android entry is JSON null would store null, so this resets it to an
			// empty table and lookups still work.
			if (this.discountSetting == null){
				this.discountSetting = new Dictionary<string, string>();
			}
		}
	}

	private void OnStringLoaded(int statusCode, string text){
		if (statusCode != 200)
			return;

		try{
			// Expects an object of objects of strings and hands it whole to the localization
			// manager.
			IDictionary<string, IDictionary<string, string>>  stringDatas =  JsonConvert.DeserializeObject<IDictionary<string, IDictionary<string, string>>>(text);
			TSSingleton<LocalizationManager>.Instance.UpdateLocalizationStrings(stringDatas);
		}
		catch (Exception ex){
			Debug.Log(ex.Message);
		}
	}
}

[Serializable]
public class GameSetting{
	public float surveyShowPercent;
	public bool enableRedeem;
}
