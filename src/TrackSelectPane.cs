/*
 * Track selection pane. One selected index drives the highlighted button, the name text, the
 * overview material and whether the race or unlock button shows. Left and right wrap around the
 * track list, and the premium-unlock event refreshes the lock state. RaceAction writes the chosen
 * track into Global.raceData and passes on to MenuController.ContinueFromTrackSelect; after that,
 * escape no longer goes back.
 */
using UnityEngine;

public class TrackSelectPane : Pane, IEscapeBackable
{
	public TextMesh trackNameDisplay;
	
	/// <summary>
	/// Indexed by the same track number as tracks, so it needs at least as many entries.
	/// </summary>
	public Renderer[] buttonRenderers;
	/// <summary>
	/// If set in the inspector, the first SelectTrack resets it to the unselected material.
	/// </summary>
	public Renderer currentButtonRenderer;
	public Material buttonSelectedMat;
	public Material buttonUnselectedMat;

	private int selectedTrackNum = 0;
	private int trackCount;
	
	private bool isReverse = false;
	
	public Renderer trackOverview;
	
	public GameObject raceButton;
	public GameObject unlockButton;
	
	public TrackSelectInfo[] tracks;
	
	private bool isLoading = false;

	// Use this for initialization

	void Awake()
	{
		trackCount = tracks.Length;
		// Needs at least one track; track 0 is the default selection.
		SelectTrack(0);
		
		PlayerData.PremiumUnlockedEvent += RefreshLockStatus;
	}
	
	void OnDestroy()
	{
		PlayerData.PremiumUnlockedEvent -= RefreshLockStatus;
	}
	
	/// <summary>
	/// The banner and instant video stay hidden while this pane is open, and escape routes here.
	/// </summary>
	void OnEnable()
	{
		AdManager.Instance.SetBannerVisibility(false);
		InstantVideo.instance.SetCanShow(false);
		
		EscapeButtonHandler.Register(this);
	}
	
	void OnDisable()
	{
		EscapeButtonHandler.Deregister(this);
	}

	/// <summary>
	/// Clears the previous highlight before setting the new one, then rechecks the lock for the new
	/// index.
	/// </summary>
	private void SelectTrack(int trackNum)
	{
		selectedTrackNum = trackNum;

		if (currentButtonRenderer != null)
		{
			currentButtonRenderer.material = buttonUnselectedMat;
		}
		
		currentButtonRenderer = buttonRenderers[selectedTrackNum]; 
		currentButtonRenderer.material = buttonSelectedMat;
		
		trackNameDisplay.text = tracks[selectedTrackNum].displayName;
		trackOverview.material = tracks[selectedTrackNum].overviewMat;
		
		RefreshLockStatus();
	}

	public void TrackSelectAction(int trackNum)
	{
		SelectTrack(trackNum);
	}

	private void RaceAction()
	{
		TrackSelectInfo chosenTrack = tracks[selectedTrackNum];
		// Replaces the track info on the existing race data; the selected index and
		// additionalParam go with it.
		Global.raceData.trackInfo = new TrackInfo(chosenTrack.track, chosenTrack.isReverse, true);
		Global.raceData.trackInfo.selectedTrackNumber = selectedTrackNum;
		Global.raceData.trackInfo.additionalParam = chosenTrack.additionalParam;
		
		// Training races run one lap with the opponents equalised.
		if (PlayerData.trainingRaces > 0)
		{
			// this is a training race!
			Global.raceData.trackInfo.lapOverride = 1;
			Global.raceData.EqualizeOpponents();
		}

		if (chosenTrack.track == TrackInfo.Track.Desert)
		{
			// On Desert, additionalParam 4 cuts the car list to one entry and any other value
			// sizes it to four; Array.Resize keeps the leading entries.
			if (chosenTrack.additionalParam != 4)
			{
				// put the original carInfo back
				System.Array.Resize<CarInfo>(ref Global.raceData.carInfos, 4);
			}
			else
			{
				System.Array.Resize<CarInfo>(ref Global.raceData.carInfos, 1);
			}
		}
		
		// From here on escape is ignored, so the pane cannot be left during loading.
		isLoading = true;
		
		MenuController.instance.ContinueFromTrackSelect();
	}

	private void BackAction()
	{
		MenuController.instance.BackFromTrackSelect();
	}

	// ///
	// Private methods
	//

	private void RefreshLockStatus()
	{
		if (PlayerData.IsTrackUnlocked(selectedTrackNum))
		{
			raceButton.SetActive(true);
			unlockButton.SetActive(false);
		}
		else
		{
			unlockButton.SetActive(true);
			raceButton.SetActive(false);
		}
	}
	
	private void TrackLeftAction()
	{
		// Wraps around: with five tracks, left from 0 gives 4.
		int nextTrack = selectedTrackNum - 1;

		if (nextTrack < 0)
		{
			nextTrack = trackCount - 1;
		}

		SelectTrack(nextTrack);
	}
	
	private void TrackRightAction()
	{
		int nextTrack = selectedTrackNum + 1;
		
		// Right from the last track returns to 0.
		if (nextTrack > trackCount - 1)
		{
			nextTrack = 0;
		}
		
		SelectTrack(nextTrack);
	}

	public void EscapeButtonAction()
	{
		if (!isLoading)
		{
			BackAction();
		}
	}
}
