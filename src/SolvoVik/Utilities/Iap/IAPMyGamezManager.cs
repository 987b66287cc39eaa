#define DEF_DISABLE_DEBUGLOG

using UnityEngine;
using System.Collections.Generic;
using System;
using Prime31;

#if true
using MySDKCaller;
#endif

namespace SolvoVik.Utilities.Iap
{
    public class IAPMyGamez : MonoBehaviour
    {
        private static bool isInit = false;

        public static IAPMyGamez instance = null;

        public List<string> keys = new List<string>();
        [SerializeField]
        public List<MyGamezBillingData> valueGroups = new List<MyGamezBillingData>();

        private Dictionary<string, MyGamezBillingData> _billingDatas = null;
        public Dictionary<string, MyGamezBillingData> billingDatas
        {
            get
            {
                if (_billingDatas == null)
                {
                    Debug.Log("MyGamez: billingDatas Get");
                    _billingDatas = new Dictionary<string, MyGamezBillingData>();
                    for (int i = 0; i < valueGroups.Count; i++)
                    {
                        _billingDatas.Add(keys[i], valueGroups[i]);
                        Debug.Log("MyGamez: billingDatas Get Item: " + keys[i]);
                    }
                }

                return _billingDatas;
            }
        }

        private System.Action<bool, string> onBuyBilling = null;
        private System.Action<bool> onExitGame = null;

        public static void Initialize(GameObject target)
        {
            if (null != instance) { return; }

            Debug.Log("MyGamez: Initialize Start");

            instance = null;

            GameObject loadObject = SRResources.Prefabs.MyGamez.Load();
            GameObject instantiatedObject = loadObject.Instantiate(target.transform, true, true);

            instance = instantiatedObject.GetComponent<IAPMyGamez>();

            isInit = false;

            isInit = true;

            Billing.Instance.InitializeApp();

            Debug.Log("MyGamez: Initialize Done");
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Not extra functionalities applied
        }

        public void RequestBillingsData(Action<List<IAPProduct>> callback)
        {
            if (!isInit) { return; }

            Debug.Log("MyGamez: RequestBillingsData Start");

            if (null != callback)
            {
                // Respond the output of all billings list
                List<IAPProduct> billings = new List<IAPProduct>();
                foreach (var item in billingDatas)
                {
                    IAPProduct billing = new IAPProduct(item.Key, string.Empty, item.Value.price, string.Empty, string.Empty);
                    billings.Add(billing);
                    Debug.Log("MyGamez: RequestBillingsData GetItem: " + billing.ToString());
                }
                callback.Invoke(billings);
            }
        }

        public void BuyBilling(string iapId, Action<bool, string> callback)
        {
            if (!isInit)
            {
                if (null != callback) { callback.Invoke(false, string.Empty); }
                return;
            }

            Debug.Log("MyGamez: BuyBilling " + iapId);

            onBuyBilling = callback;

            // No platform testing for IAP, fire directly on the callback
            OnBuyBilling(string.Empty);
        }

        void OnBuyBilling(string resultJson)
        {
            if(onBuyBilling != null)
			{
				onBuyBilling.Invoke(false, string.Empty);
			}
        }

        public void ShowMoreGames()
        {
            if (!isInit) { return; }
        }

        public void ExitGame(Action<bool> callback)
        {
            onExitGame = callback;
        }

        void OnExitGame(string result)
        {
            bool isExit = false;
            if (result.Equals("1"))
                isExit = true;
            else
                isExit = false;

            if (null != onExitGame) { onExitGame.Invoke(isExit); }
        }
    }

    [System.Serializable]
    public class MyGamezBillingData
    {
        public int ChinaMobileBillingId;
        public int ChinaUnicomBillingId;
        public int ChinaTelecomBillingId;
        public string price;
        public int amount;
        public string amount_string;
        public string normal_discount;
    }
}
