/*
 * Slides an ad promo panel in from its start position to an anchor offset by xMoveOffset and
 * yMoveOffset, and back out. It is visible only while both canShow and hasAd are true. SetCanShow,
 * SetHasAd and the static CanShowPromo feed Refresh, which starts Show or an instant Hide only on
 * a change. iTween callbacks set shown when a move finishes, and PlayVideo hides the panel and
 * asks AdManager for a rewarded video.
 */
using MIVEFEN.Ads;
using UnityEngine;

//shows ad panel

public class InstantVideo : MonoBehaviour 
{
	public static InstantVideo instance;

	public float xMoveOffset = 0;
	public float yMoveOffset = 0;
	
	/// <summary>
	/// shown changes only when an animation or an instant hide finishes, while isVisible flips at
	/// once, so the two differ during the 1-second slide in.
	/// </summary>
	public bool shown = false;
	public bool isMoving = false;

	private GameObject targetAnchor;

	private Vector3 initPos;

	public bool canShow;
    public bool hasAd;
    
    private bool isVisible;

    private void Awake()
    {
        instance = this;
        // Keeps the whole parent across scene loads, and with it the anchor created below.
        DontDestroyOnLoad(transform.parent.gameObject);
        initPos = transform.localPosition;
        targetAnchor = new GameObject("TargetAnchor");
        targetAnchor.transform.parent = transform.parent.transform;
        // Example: a start local position of (0, -100, 0) with yMoveOffset 150 puts the anchor at
        // (0, 50, 0).
        targetAnchor.transform.localPosition = new Vector3(transform.localPosition.x + xMoveOffset, transform.localPosition.y + yMoveOffset, transform.localPosition.z);
    }

    //changes object visibility
	public void SetCanShow (bool canShow) 
	{
        if (!canShow)
        {
            // Clears any pending "CheckStateAfterClose" invoke so it cannot act after showing is
            // switched off.
            CancelInvoke("CheckStateAfterClose");
        }

        this.canShow = canShow;
        Refresh();
	}

    //changes object visibility
    public void SetHasAd(bool hasAd)
    {
        this.hasAd = hasAd;
        Refresh();
    }

    //updates object visibility
    public void Refresh()
    {
        if (canShow && hasAd)
        {
            if (!isVisible)
            {
                Show();
            }
        }
        else
        {
            if (isVisible)
            {
                Hide(true);
            }
        }
    }

    //shows object with moving animation
    public void Show()
    {
        isVisible = true;
        
        iTween.Stop(gameObject);
        // easeOutBack briefly overshoots the anchor before settling; iTween then calls
        // SetVisibleState(true) by name.
        iTween.MoveTo(gameObject, iTween.Hash("position", targetAnchor.transform.localPosition,
                                              "time", 1f,
                                              "easetype", iTween.EaseType.easeOutBack,
                                              "oncompletetarget", gameObject,
                                              "oncomplete", "SetVisibleState",
                                              "oncompleteparams", true));
        isMoving = true;
    }

    private void SetVisibleState(bool state)
    {
        shown = state;
        isMoving = false;
    }

    //hides object with moving animation
    public void Hide(bool instant)
    {
        // Stopping any running move first lets a hide interrupt a slide in.
        iTween.Stop(gameObject);
        isVisible = false;

        if (!instant)
        {
            iTween.Stop(gameObject);
            iTween.MoveTo(gameObject, iTween.Hash("position", initPos,
                                                  "time", 1f,
                                                  "easetype", iTween.EaseType.easeInBack,
                                                  "oncompletetarget", gameObject,
                                                  "oncomplete", "SetVisibleState",
                                                  "oncompleteparams", false));
            isMoving = true;
        }
        else
        {
            gameObject.transform.localPosition = initPos;
            SetVisibleState(false);
        }
    }

    
    /// <summary>
    /// Hides instantly and blocks showing before the video request.
    /// </summary>
    private void PlayVideo()
    {
        Hide(true);
        SetCanShow(false);
        AdManager.Instance.TryShowRewardedVideo();
    }

    public static void CanShowPromo(bool canShow)
    {
        if (instance)
        {
            instance.SetCanShow(canShow);
        }
    }
}
