// Stand-in for the ad service (interstitials, rewarded videos, banner): ads are there while the device is online.
using System;
using UnityEngine;

/// <summary>
/// Shows ads while the device is online. A shown ad is on screen for about a second of game time
/// and ends on a later frame: an interstitial closes, a rewarded video is watched to the end.
/// </summary>
public class AdManager : MIVEFEN.Ads.AdManagerBase<AdManager>
{
    public static event Action<bool> onAdDismissed;
    public static event Action InterstitialClosedEvent;

    /// <summary>Seconds of game time an ad stays on screen.</summary>
    private const float AdLength = 1f;

    private float interstitialLeft;
    private float videoLeft;
    private bool videoAvailable;
    private bool bannerVisible;
    private bool loaderFinished;

    public void Init()
    {
        TellPanel(IsRewardedVideoCached());
    }

    public void MarkLoaderFinished()
    {
        loaderFinished = true;
    }

    public bool IsRewardedVideoCached()
    {
        return Online();
    }

    public bool IsEntryReady()
    {
        return Online();
    }

    public void ShowRewardVideo()
    {
        TryShowRewardedVideo();
    }

    public bool TryShowRewardedVideo()
    {
        if (!CanShow())
        {
            return false;
        }
        Debug.Log("Ad: rewarded video shown");
        videoLeft = AdLength;
        return true;
    }

    public bool TryShowEntry()
    {
        return TryShowInterstitial();
    }

    public bool TryShowInGame()
    {
        return TryShowInterstitial();
    }

    /// <summary>Prints the banner's state when it changes; it starts hidden.</summary>
    public void SetBannerVisibility(bool visible)
    {
        if (visible != bannerVisible)
        {
            bannerVisible = visible;
            Debug.Log("Ad banner: " + (visible ? "shown" : "hidden"));
        }
    }

    private bool TryShowInterstitial()
    {
        if (!CanShow())
        {
            return false;
        }
        Debug.Log("Ad: interstitial shown");
        interstitialLeft = AdLength;
        return true;
    }

    private static bool Online()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    /// <summary>Online, and no ad already on screen.</summary>
    private bool CanShow()
    {
        return Online() && interstitialLeft <= 0f && videoLeft <= 0f;
    }

    private void Update()
    {
        if (interstitialLeft > 0f)
        {
            interstitialLeft -= Time.deltaTime;
            if (interstitialLeft <= 0f)
            {
                Debug.Log("Ad: interstitial closed");
                if (InterstitialClosedEvent != null)
                {
                    InterstitialClosedEvent();
                }
            }
        }

        if (videoLeft > 0f)
        {
            videoLeft -= Time.deltaTime;
            if (videoLeft <= 0f)
            {
                Debug.Log("Ad: rewarded video watched");
                if (onAdDismissed != null)
                {
                    onAdDismissed(true);
                }
            }
        }

        bool available = IsRewardedVideoCached();
        if (available != videoAvailable)
        {
            TellPanel(available);
        }
    }

    /// <summary>
    /// Tells the instant video panel whether a rewarded video is there; nothing else tells it.
    /// </summary>
    private void TellPanel(bool available)
    {
        videoAvailable = available;
        if (InstantVideo.instance != null)
        {
            InstantVideo.instance.SetHasAd(available);
        }
    }
}
