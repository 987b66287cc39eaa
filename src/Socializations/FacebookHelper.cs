using UnityEngine;
using SolvoVik.Utilities;

namespace Socializations
{
    public class FacebookHelper : MonoBehaviour
    {
        private void Awake()
        {
            // Init runs only when the SDK is not yet initialized; any later Awake only reports the
            // activation again.
            if (!Facebook.Unity.FB.IsInitialized)
            {
                // Initialize the Facebook SDK
                Facebook.Unity.FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                // Already initialized, signal an app activation App Event
                Facebook.Unity.FB.ActivateApp();
            }
        }

        /// <summary>
        /// The analytics event is logged only here, after a successful init, and not on the
        /// already-initialized path.
        /// </summary>
        private void InitCallback()
        {
            if (Facebook.Unity.FB.IsInitialized)
            {
                // Signal an app activation App Event
                Facebook.Unity.FB.ActivateApp();
                // Continue with Facebook SDK
                Singleton<AnalyticManager>.Instance.LogFbEventActivated();
            }
            else
            {
                Debug.Log("[FACEBOOK] Failed to Initialize the Facebook SDK");
            }
        }

        /// <summary>
        /// Resuming always sets the time scale to 1, replacing any other scale the game had set
        /// before the overlay.
        /// </summary>
        private void OnHideUnity(bool isGameShown)
        {
            if (!isGameShown)
            {
                // Pause the game - we will need to hide
                Time.timeScale = 0;
            }
            else
            {
                // Resume the game - we're getting focus again
                Time.timeScale = 1;
            }
        }
    }
}
