/*
 * Unity component that draws an immediate-mode test menu and sends each button press to the
 * Billing, Features and RewardSystem singletons. Start initializes Billing once, and
 * OnApplicationPause forwards pause and resume to it while keeping a flag that OnGUI reads. OnGUI
 * runs on every GUI event, showing the shared StatusValues gold and status text and overwriting
 * statusText whenever a button is pressed. Purchases and exit pass Billing a GameObject name and
 * method name to receive their results.
 */
using System;
using System.Collections;
using UnityEngine;
using MySDKCaller;

public class UIActions : MonoBehaviour
{
    private void Start()
    {
        MySDKCaller.Billing.Instance.InitializeApp();
    }

    public bool paused = false;
    public int fontSize;
    public int spaceBetweenButtons;

    void OnApplicationPause(bool pauseStatus)
    {
        // Stored so OnGUI can show the paused label on later GUI passes.
        paused = pauseStatus;
        if (paused)
        {
            MySDKCaller.Billing.Instance.OnPause();
        }
        else
        {
            MySDKCaller.Billing.Instance.OnResume();
        }
    }

    void OnGUI()
    {
        if (paused)
        {
            // Absolute coordinates, drawn outside the layout area and not moved by it.
            GUI.Label(new Rect(100, 100, 50, 30), "Game paused");
        }

        // Set on the shared skin each pass, so changes to these fields show up on the next redraw.
        GUI.skin.button.fontSize = this.fontSize;
        GUI.skin.label.fontSize = this.fontSize;

        // Leaves 100 px on the left and right, so a 1080 px wide screen gives an 880 px wide area;
        // the height is the full screen height even though the area starts 50 px down.
        GUILayout.BeginArea(new Rect(100, 50, Screen.width - 200, Screen.height));

        GUILayout.Label("Total gold: " + StatusValues.totalGold);
        GUILayout.Label("Status: " + StatusValues.statusText);

        GUILayout.Space(this.spaceBetweenButtons);


        ////Buy 50 gold button 
        if (GUILayout.Button("Buy 50 Gold (" + Billing.Instance.GetPriceForBillingIndex("buy_more_gold_50") + ")"))
        {
            StatusValues.statusText = "Buy 50 Gold";
            // The string arguments name a GameObject and a method, given to Billing as the
            // callback target.
            Billing.Instance.DoBilling("buy_more_gold_50", "Main Camera", "MyBillingCallBack");
        }

        GUILayout.Space(this.spaceBetweenButtons);


        ////Buy 100 gold button 
        if (GUILayout.Button("Buy 100 Gold (" + Billing.Instance.GetPriceForBillingIndex("buy_more_gold_100") + ")"))
        {
            StatusValues.statusText = "Buy 100 Gold";
            Billing.Instance.DoBilling("buy_more_gold_100", "Main Camera", "MyBillingCallBack");
        }

        GUILayout.Space(this.spaceBetweenButtons);


        ////More games button 
        if (GUILayout.Button("More Games"))
        {
            StatusValues.statusText = "More Games";
            Billing.Instance.ShowMoreGames();
        }

        GUILayout.Space(this.spaceBetweenButtons);


        ////Player selected Sound On/Off button
        if (GUILayout.Button("Player selected Sound On/Off"))
        {
            // The int result is matched against SettingsState values, and any other value falls to
            // the default case.
            switch (Billing.Instance.IsMusicEnabled())
            {
                case (int)SettingsState.DISABLED:
                    StatusValues.statusText = "User selected Sounds Off";
                    Features.Instance.ShowToastMessage("All Game Sounds should be turned off");
                    break;
                case (int)SettingsState.ENABLED:
                    StatusValues.statusText = "User selected Sounds On";
                    Features.Instance.ShowToastMessage("All Game Sounds should be turned on");
                    break;
                case (int)SettingsState.NO_INPUT:
                    StatusValues.statusText = "No user input on Sounds";
                    Features.Instance.ShowToastMessage("All Game Sounds should be turned on or loaded from stored value");
                    break;
                default:
                    StatusValues.statusText = "No user input on Sounds";
                    Features.Instance.ShowToastMessage("Unknown Sound settings");
                    break;
            }
        }
        GUILayout.Space(this.spaceBetweenButtons);


        ////Social Sharing button 
        if (GUILayout.Button("Share ScreenShot"))
        {
            StatusValues.statusText = "Share ScreenShot";

            // Ticks are 100 ns each; the measured span covers only the capture request and
            // starting the coroutine, not the share itself.
            long before = DateTime.Now.Ticks;
            string img = "uniqueName.png";
            Debug.Log(img);
            Application.CaptureScreenshot(img);
            // On mobile, a relative screenshot name is saved under persistentDataPath, so this
            // path is built to match. The capture is written at the end of the frame, so the share
            // waits for the next one.
            StartCoroutine(SolvoVik.Utilities.TSUtil.WaitForNextFrame(() =>
                Features.Instance.SocialSharing("Look how good I am! My score was xxxx!", Application.persistentDataPath + "/" + img)));
            long after = DateTime.Now.Ticks;
            Debug.Log("Time used to open Social Sharing: " + (after - before));
        }
        GUILayout.Space(this.spaceBetweenButtons);


        ////Check daily reward button 
        if (GUILayout.Button("Check Daily Reward"))
        {
            StatusValues.statusText = "Check Daily Reward";

            // The reward getters are called separately here, so each call returns its own result.
            string text = "Consecutive day: " + RewardSystem.Instance.GetConsecutiveDay() + "\nToday's reward: ";

            // DISABLED acts as a sentinel from GetDailyReward; any other value is printed as the
            // reward amount.
            if (RewardSystem.Instance.GetDailyReward() == (int)RewardSystem.RewardState.DISABLED)
            {
                text += "Already given or turned off.";
            }
            else
            {
                text += RewardSystem.Instance.GetDailyReward();
            }

            text += "\nTomorrow's reward: " + RewardSystem.Instance.GetNextDayReward();

            Features.Instance.ShowToastMessage(text);
        }
        GUILayout.Space(this.spaceBetweenButtons);


        ////Get daily reward button 
        if (GUILayout.Button("Get Daily Reward"))
        {
            StatusValues.statusText = "Get Daily Reward";

            // Read once, and this single value is used for the message, the gold total and the
            // disabled check.
            int rewardInt = RewardSystem.Instance.GetDailyReward();
            string text = "Reward is " + rewardInt + " gold.";

            StatusValues.totalGold += rewardInt;

            if (rewardInt == (int)RewardSystem.RewardState.DISABLED)
            {
                text += "\nToday's Reward has already been given or is turned off.";
            }
            // Called on every press, whatever the reward value was.
            RewardSystem.Instance.SetDailyRewardGiven();
            Features.Instance.ShowToastMessage(text);
        }
        GUILayout.Space(this.spaceBetweenButtons);


        ////Cross Promotion button 
        if (GUILayout.Button("Show Cross Promo"))
        {
            StatusValues.statusText = "Show Cross Promo";
            // A new callback object is made for each press.
            Features.Instance.ShowCrossPromo(new CrossPromotionDialogCallback());
        }
        GUILayout.Space(this.spaceBetweenButtons);


        ////Exit button 
        if (GUILayout.Button("Exit Game"))
        {
            StatusValues.statusText = "Exit Game";
            // Same GameObject-name and method-name callback scheme as the purchase buttons.
            Billing.Instance.Exit("Main Camera", "MyExitCallBack");
        }

        GUILayout.EndArea();
    }

    /// <summary>
    /// Coroutine form of the share: it captures, waits a frame for the file, then shares.
    /// </summary>
    IEnumerator takeScreenShotAndShareIt()
    {
        // Waiting for end of frame lets the screenshot hold the fully rendered frame.
        yield return new WaitForEndOfFrame();
        long before = DateTime.Now.Ticks;
        string img = "uniqueName.png";
        Debug.Log(img);
        Application.CaptureScreenshot(img);
        // One more frame lets the screenshot written at end of frame be saved before its path is
        // shared.
        yield return null;
        Features.Instance.SocialSharing("Look how good I am! My score was xxxx!", Application.persistentDataPath + "/" + img);
        long after = DateTime.Now.Ticks;

        Debug.Log("Time used to open Social Sharing: " + (after - before));
    }
}
