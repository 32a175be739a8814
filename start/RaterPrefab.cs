// The host that plays the engine's part: it builds what the scene files would. This file: the "GameRater" prefab.
using MIVEFEN.Rater.Standard;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// The prefab GameRater.Instance loads from Resources: GameRater holding its rater window
    /// (hidden), with the rate panel, the thanks panel (hidden) and the input blocker (hidden).
    /// It lies nearer the camera than every menu page, below the loading overlay only.
    /// </summary>
    internal static class RaterPrefab
    {
        public static GameObject Make()
        {
            GameObject root = Build.Obj("GameRater", null, 0f, 0f, -8f);
            GameRater rater = root.AddComponent<GameRater>();

            GameObject blocker = Build.Blocker("InputBlocker", root.transform);
            blocker.SetActive(false);

            GameObject windowObject = Build.Sprite("RaterWindow", root.transform, 0f, 0f, 0.2f);
            RaterWindow window = windowObject.AddComponent<RaterWindow>();
            Transform tf = windowObject.transform;

            GameObject ratePanel = Build.Obj("RatePanel", tf, 0f, 0f, -0.2f);
            Build.Label("RateText", ratePanel.transform, 0f, 100f, "Enjoying the game?\nRate it!");
            Build.SoundButton("RateNoButton", ratePanel.transform, -250f, -100f, windowObject, "NoAction");
            Build.SoundButton("RateLowButton", ratePanel.transform, 0f, -100f, windowObject, "LowAction");
            Build.SoundButton("RateHighButton", ratePanel.transform, 250f, -100f, windowObject, "HighAction");

            GameObject thanksPanel = Build.Obj("ThanksPanel", tf, 0f, 0f, -0.2f);
            Build.Label("ThanksText", thanksPanel.transform, 0f, 100f, "Thank you!");
            Build.SoundButton("ThanksCloseButton", thanksPanel.transform, 0f, -200f, windowObject, "CloseRater");
            thanksPanel.SetActive(false);

            window.raterWindow = ratePanel;
            window.thanksWindow = thanksPanel;
            window.inputBlocker = blocker;
            windowObject.SetActive(false);
            rater.raterWindow = windowObject;
            return root;
        }
    }
}
