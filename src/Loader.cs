/*
 * Drives the startup screen as a single persistent object. Start loads player data, initialises
 * ads, game services and the store, waits for the privacy policy to close, and for non-premium
 * players waits up to adLoadTimeout seconds for an interstitial. It then begins loading the "Main"
 * scene with activation held back. After the ad closes or is skipped, FinishLoading sets allDone,
 * which lets Load activate the scene and destroy the loader. The bar moves from 0.2 to 0.4 during
 * the ad wait and from 0.4 to 0.895 during the scene load.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Preload and load menu scene.
/// </summary>
public class Loader : MonoBehaviour
{
	public static Loader instance;

	float angle;
    public LoadingBar bar;
	public static bool loaderDone;
	private bool allDone;
	private bool privacyClosed;
	private bool adClosed;
    private float adLoadTimeout = 9f;

    void Awake()
	{
		// A second Loader stops with an exception instead of replacing the first.
		if (instance != null)
		{
			throw new System.InvalidOperationException("Instance not null!");
		}

		instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		bar.Init();
		bar.SetProgress(0.1f);
		bar.SetProgress(0.2f);
		DontDestroyOnLoad(gameObject);
        // Removing the handler before adding it ensures it is subscribed only once.
        MIVEFEN.Other.Info.PrivacyPolicy.onClosed -= HandleonClosed;
        MIVEFEN.Other.Info.PrivacyPolicy.onClosed += HandleonClosed;
    }

    private void HandleonClosed(bool obj)
    {
        // The handler unsubscribes itself, so only the first close is handled.
        MIVEFEN.Other.Info.PrivacyPolicy.onClosed -= HandleonClosed;
        privacyClosed = true;
    }

	IEnumerator Start()
	{
		PlayerData.Load();
		AdManager.Instance.Init();
		Application.backgroundLoadingPriority = ThreadPriority.Low;

		GameServices.Init();

        // Order matters: the privacy wait comes after the store is set up, and the ad wait only
        // after that.
        yield return StartCoroutine(InitStore());
        yield return StartCoroutine(WaitForPrivacyPolicy());
        MIVEFEN.Rater.Standard.SessionInfo.AddSession();
        if (!PlayerData.premiumVersion)
        {
            yield return StartCoroutine(WaitForInterstitialCache());
        }
		this.StartCoroutine(Load);

        if (!PlayerData.premiumVersion)
        {
            // For non-premium players, loading finishes when the interstitial closes, or at once
            // when none shows. Premium players finish at once.
            StartCoroutine(ShowAd());
        }
        else
        {
            FinishLoading();
        }
	}

    private void FinishLoading()
    {
        MIVEFEN.Rater.Standard.StandardRater.Instance.Init();
        CloseLoader();
    }

    IEnumerator Load()
    {
        AsyncOperation asyncOp = Application.LoadLevelAsync("Main");
        asyncOp.allowSceneActivation = false;

        // While activation is held back, Unity's progress stops at 0.9, so this loop ends there;
        // 0.9 maps to 0.9 × 0.55 + 0.4 = 0.895 on the bar.
        while (asyncOp.progress < 0.9f)
        {
            bar.SetProgress(asyncOp.progress * 0.55f + 0.4f);
            yield return null;
        }

        // The scene stays inactive until CloseLoader sets allDone.
        while (!allDone)
        {
            yield return null;
        }
        asyncOp.allowSceneActivation = true;
        
        // Waits one frame after allowing activation before destroying the loader.
        yield return null;

        Destroy(gameObject);
    }

    private IEnumerator WaitForPrivacyPolicy()
    {
        while (!privacyClosed)
        {
            yield return null;
        }
    }

    IEnumerator WaitForInterstitialCache()
    {
        var timeout = adLoadTimeout;

        // Offline and premium players skip the wait, leaving the bar at 0.2.
        if (!Device.IsConnected() || PlayerData.premiumVersion)
        {
            yield break;
        }

        while (!AdManager.Instance.IsEntryReady() && timeout > 0)
        {
            timeout -= Time.deltaTime;
            // Fills 0.2–0.4 over the timeout; after 4.5 of 9 seconds the bar is at (1 − 0.5) × 0.2
            // + 0.2 = 0.3.
            bar.SetProgress((1 - timeout / adLoadTimeout) * 0.2f + 0.2f);
            yield return null;
        }
    }

    IEnumerator ShowAd()
    {
        if (Application.isEditor)
        {
            FinishLoading();
            yield break;
        }
        // Subscribed before showing so the close event cannot be missed; onAdShown removes it.
        AdManager.InterstitialClosedEvent += onAdShown;
        bool tryToShowResult = AdManager.Instance.TryShowEntry();
        if (!tryToShowResult)
        {
            // No interstitial was shown, so loading finishes at once through the same path as a
            // close.
            onAdShown();
            yield break;
        }
    }

    IEnumerator InitStore()
    {
        StoreManager.Instance.Init();
        yield return null;
    }

    private void onAdShown()
    {
        AdManager.InterstitialClosedEvent -= onAdShown;
        FinishLoading();
    }

    void CloseLoader()
	{
		// Main activates only after this, and the menu then registers itself in its Awake.
		if (MenuController.instance != null)
			EscapeButtonHandler.Register(MenuController.instance);
		// allDone releases Load; loaderDone is the static flag other code can check.
		AdManager.Instance.MarkLoaderFinished();
		allDone = true;
		loaderDone = true;
	}
}
