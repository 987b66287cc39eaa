/*
 * Stores a matchWidthOrHeight value per platform for the CanvasScaler on the same GameObject.
 * SaveMultiInfo copies the scaler's current value into the entry for the given platform and marks
 * that entry initialized. LoadMultiInfo copies the saved value back onto the scaler. Awake calls
 * LoadMultiInfo with PlatformManager.nowPlatform, so the scaler is set up for the running
 * platform. Both methods find the entry by a linear search that stops at the first match.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// CanvasScaler Multi-Platform Component
    /// </summary>
    [RequireComponent(typeof(CanvasScaler))]
    public class MultiCanvasScaler : MonoBehaviour, IMultiPlatform
    {
        /// <summary>
        /// Only the first entry for a given platform is ever read or written; any later duplicates
        /// are ignored.
        /// </summary>
        [SerializeField]
        public MultiCanvasScalerSaveInfo[] infos;

        private void Awake()
        {
            LoadMultiInfo(PlatformManager.nowPlatform);
        }

        /// <summary>
        /// MatchWidthOrHeightの値を保存する.
        /// </summary>
        public void SaveMultiInfo(EnumPlatform savePlatform)
        {
            CanvasScaler scaler = GetComponent<CanvasScaler>();

            MultiCanvasScalerSaveInfo saveInfo = null;
            for (int i = 0; i < infos.Length; ++i)
            {
                if (savePlatform == infos[i].platform)
                {
                    saveInfo = infos[i];
                    break;
                }
            }
            // A platform with no entry is logged as an error on save, but only as plain log output
            // on load.
            if (saveInfo == null)
            {
                Debug.LogError("SaveMultiInfo saveInfo null: " + gameObject.name);
                return;
            }

            saveInfo.matchWidthOrHeight = scaler.matchWidthOrHeight;
            saveInfo.isInit = true;
        }

        /// <summary>
        /// MatchWidthOrHeightの値を読み込む.
        /// </summary>
        public void LoadMultiInfo(EnumPlatform savePlatform)
        {
            CanvasScaler scaler = GetComponent<CanvasScaler>();

            MultiCanvasScalerSaveInfo loadInfo = null;
            for (int i = 0; i < infos.Length; ++i)
            {
                if (savePlatform == infos[i].platform)
                {
                    loadInfo = infos[i];
                    break;
                }
            }
            if (loadInfo == null)
            {
                Debug.Log("LoadMultiInfo loadInfo null: " + gameObject.name);
                return;
            }
            // An entry that was never saved still has isInit false and is skipped, so the scaler
            // keeps its own value instead of taking the default 0.
            if (!loadInfo.isInit)
            {
                Debug.LogWarning("LoadMultiInfo Init false: " + gameObject.name);
                return;
            }

            scaler.matchWidthOrHeight = loadInfo.matchWidthOrHeight;
        }
    }

    [System.Serializable]
    public class MultiCanvasScalerSaveInfo : MultiPlatformInfo
    {
        /// <summary>
        /// CanvasScaler blend between matching width (0) and matching height (1).
        /// </summary>
        public float matchWidthOrHeight;
    }
}
