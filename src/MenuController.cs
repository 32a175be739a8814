/*
 * Drives the main menu. It keeps one pane visible at a time through SwitchToPane and currentPane,
 * opens the controls, store, options, credits and exit overlays, and sets the ad banner and
 * instant video per screen. Other menu objects call back through the static instance set in Awake.
 * A race starts through StartLoadingGame, which stops the music and hands LoadGame to
 * LoadingOverlay.FadeIn, so the track level starts loading only once the overlay is white. Awake
 * subscribes to the premium-unlock event and OnDestroy unsubscribes.
 */
using UnityEngine;

public class MenuController : MonoBehaviour, IEscapeBackable
{
	public static MenuController instance = null;
	
	public GameObject optionsPage;
	public GameObject creditsPage;
	public GameObject storePage;
	public GameObject unlockButton;
	public GameObject exitOverlay;
	
	public Pane mainPane;
	public CarSelectPane carSelectPane;
	public TrackSelectPane trackSelectPane;
	private Pane currentPane;
	
	public GameObject gcDeniedPopup;
	
	public GameObject noNetPopup;
	public GameObject noNetPopupGeneral;
	
	public PopupControls controlsPopup;
	public PopupGPS gpsPopup;
	
	/// <summary>
	/// Static, so it survives the level load; it is set only in ControlsChosen for a training race
	/// and cleared in Start when the menu loads again.
	/// </summary>
	public static bool isTrialRace = false;

	void Awake()
	{
		instance = this;
		
		Global.Init();
		
		Application.targetFrameRate = 30;
		
		currentPane = mainPane;

		// Escape handling is registered only once the loader has finished; OnDestroy deregisters
		// either way.
		if (Loader.loaderDone)
		{
			EscapeButtonHandler.Register(this);
		}

		ListenForEvents();
		
		gpsPopup.Init();

		// currentPane was just set to mainPane, so making sure it is visible keeps currentPane
		// accurate for the first SwitchToPane.
		if (!currentPane.IsActive())
		{
			mainPane.Toggle(true);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		if (isTrialRace)
		{
			// if we end up back here (with this field true) it means we quit the trial - reset field
			isTrialRace = false;
		}

		unlockButton.SetActive(!PlayerData.premiumVersion);

		Global.LateInit();
		
		// The banner and instant video are allowed only after all training races are used up; the
		// banner also needs a non-premium player.
		if (PlayerData.trainingRaces <= 0)
		{
			if (InstantVideo.instance != null)
			{
				InstantVideo.instance.SetCanShow(true);
			}
			
			AdManager.Instance.SetBannerVisibility(!PlayerData.premiumVersion);
		}
		
		GoogleUniversalAnalytics.Instance.sendAppScreenHit("Menu");
		
		AudioControl.instance.StartMusic();
	}
	
	public void ButtonPressed(string option)
	{
	}
	
	void OnDestroy()
	{
		EscapeButtonHandler.Deregister(this);
		UnlistenFromEvents();
	}

	private void InitGameServicesIfAdFailed()
	{
		GameServices.Init();
	}

	/// <summary>
	/// Relies on currentPane naming the visible pane; a pane shown any other way would stay on
	/// screen after the next switch.
	/// </summary>
	private void SwitchToPane(Pane nextPane)
	{
		currentPane.Toggle(false);
		nextPane.Toggle(true);
		currentPane = nextPane;
	}

	public void ControlsChosen()
	{
		// On the training race path the car and track are fixed and both select panes are skipped;
		// false goes in the slot that TrackSelectPane fills with isReverse.
		if (PlayerData.trainingRaces > 0)
		{
			// initialize single race, skip the race select page
			isTrialRace = true;
			Global.raceData = new RaceData(new CarInfo(CarModel.Tsunami, 1), 0);
			Global.raceData.trackInfo = new TrackInfo(TrackInfo.Track.Monza, false, true);
			StartLoadingGame();
		}
		else
		{
			SwitchToCarSelect();
		}
	}

	public void ControlsCancelled()
	{
		controlsPopup.Toggle(false);

		if (Analytics.gua != null)
		{
			Analytics.gua.sendEventHit("Main", "Main");
		}
	}
	
	public void SwitchToCarSelect()
	{
		if (controlsPopup.IsActive()) // could be called w/o even touching the controls page
		{
			controlsPopup.Toggle(false);
		}
		
		if(InstantVideo.instance != null)
		{
			InstantVideo.instance.SetCanShow(false);
		}
		
		AdManager.Instance.SetBannerVisibility(false);
		
		SwitchToPane(carSelectPane);

		if (Analytics.gua != null)
		{
			Analytics.gua.sendEventHit("Car Select", "Car Select");
		}
	}
	
	/// <summary>
	/// Back on the main pane the banner shows only for non-premium players with no training races
	/// left; the instant video is always re-enabled.
	/// </summary>
	public void BackFromCarSelect()
	{
		SwitchToPane(mainPane);
		
		InstantVideo.CanShowPromo(true);
		AdManager.Instance.SetBannerVisibility(!PlayerData.premiumVersion && PlayerData.trainingRaces <= 0);

		if (Analytics.gua != null)
		{
			Analytics.gua.sendEventHit("Main", "Main");
		}
	}
	
	public void ContinueFromCarSelect()
	{
		SwitchToPane(trackSelectPane);

		if (Analytics.gua != null)
		{
			Analytics.gua.sendEventHit("Track Select", "Track Select");
		}
	}
	
	public void BackFromTrackSelect()
	{
		SwitchToPane(carSelectPane);

		if (Analytics.gua != null)
		{
			Analytics.gua.sendEventHit("Car Select", "Car Select");
		}
	}
	
	/// <summary>
	/// When offline, the no-network popup shows until its Continue sets PopupNoNet.hasBeenIgnored
	/// and calls this again, which then goes straight to loading.
	/// </summary>
	public void ContinueFromTrackSelect()
	{
		if (!Device.IsConnected())
		{
			if (PopupNoNet.hasBeenIgnored)
			{
				StartLoadingGame();
			}
			else
			{
				noNetPopup.SetActive(true);
			}
		}
		else
		{
			StartLoadingGame();
		}
	}
	
	private void StartLoadingGame()
	{
		AudioControl.instance.StopMusic();
		// LoadGame runs as the fade-in callback, after the overlay has turned white.
		LoadingOverlay.FadeIn(LoadGame);
	}
	
	private void LoadGame()
	{
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		Application.LoadLevelAsync(Global.raceData.trackInfo.GetTrackLevelName());
	}
	
	public void ShowStore()
	{
		storePage.SetActive(true);

		if (Analytics.gua != null)
		{
			Analytics.gua.sendEventHit("Store", "Store");
		}
	}
	
	/// <summary>
	/// Sends the screen hit for whichever pane is active under the closed store; with none active,
	/// nothing is sent.
	/// </summary>
	public void StoreHidden()
	{
		if (mainPane.IsActive())
		{
			if (Analytics.gua != null)
			{
				Analytics.gua.sendEventHit("Main", "Main");
			}
		}
		else if (carSelectPane.IsActive())
		{
			if (Analytics.gua != null)
			{
				Analytics.gua.sendEventHit("Car Select", "Car Select");
			}
		}
		else if (trackSelectPane.IsActive())
		{
			if (Analytics.gua != null)
			{
				Analytics.gua.sendEventHit("Track Select", "Track Select");
			}
		}
	}
	
	///
	/// Private methods
	///
	
	private void RefreshLockButton()
	{
		unlockButton.SetActive(!PlayerData.premiumVersion);
	}
	
	private void PlayAction()
	{
		// The controls popup is offered only in the macOS editor or on devices with a gyroscope or
		// accelerometer; otherwise car select opens directly.
		if (Application.platform == RuntimePlatform.OSXEditor || SystemInfo.supportsGyroscope || SystemInfo.supportsAccelerometer)
		{
			controlsPopup.Toggle(true);

			if (Analytics.gua != null)
			{
				Analytics.gua.sendEventHit("Controls Select", "Controls Select");
			}
		}
		else
		{
			SwitchToCarSelect();
		}
	}
	
	private void OptionsAction()
	{
		// Toggles the page; closing it saves the options before the screen hit.
		optionsPage.SetActive(!optionsPage.activeSelf);
		
		if (!optionsPage.activeSelf)
		{
			Options.Save();

			if (Analytics.gua != null)
			{
				Analytics.gua.sendEventHit("Main", "Main");
			}
		}
		else if (Analytics.gua != null)
		{
			Analytics.gua.sendEventHit("Options", "Options");
		}
	}
	
	private void CreditsAction()
	{
		// While credits are open, the banner and promo are hidden. Closing restores the banner by
		// the main pane's premium and training-race rule, and the promo only when no training
		// races are left.
		creditsPage.SetActive(!creditsPage.activeSelf);
		
		if (creditsPage.activeSelf)
		{
			AdManager.Instance.SetBannerVisibility(false);
			InstantVideo.CanShowPromo(false);

			if (Analytics.gua != null)
			{
				Analytics.gua.sendEventHit("Credits", "Credits");
			}
		}
		else
		{
			AdManager.Instance.SetBannerVisibility(!PlayerData.premiumVersion && PlayerData.trainingRaces <= 0);
			InstantVideo.CanShowPromo(PlayerData.trainingRaces <= 0);

			if (Analytics.gua != null)
			{
				Analytics.gua.sendEventHit("Main", "Main");
			}
		}
	}
	
	private void RankingAction()
	{
		// If the player is not signed in, sign-in starts and this method is stored in
		// GameServices.authAction.
		if (GameServices.IsPlayerAuthenticated())
		{
			GameServices.ShowLeaderboards();
		}
		else
		{
			GameServicesNotAuthd();
			GameServices.authAction = RankingAction;
		}
	}
	
	private void AchievsAction()
	{
		if (GameServices.IsPlayerAuthenticated())
		{
			GameServices.ShowAchievements();
		}
		else
		{
			GameServicesNotAuthd();
			GameServices.authAction = AchievsAction;
		}
	}
	
	private void GameServicesNotAuthd()
	{
		GameServices.AuthenticatePlayer();
	}

	private void UnlockAction()
	{
		ShowStore();
	}

	///
	/// Event act'ees
	///

	private void ListenForEvents()
	{
		PlayerData.PremiumUnlockedEvent += RefreshLockButton;
	}
	
	private void UnlistenFromEvents()
	{
		PlayerData.PremiumUnlockedEvent -= RefreshLockButton;
	}
	
	private void ConfirmExitAction()
	{
		Application.Quit();
	}
	
	private void CancelExitAction()
	{
		exitOverlay.SetActive(false);
	}
	
	/// <summary>
	/// Escape closes credits first, then options, and only when both are closed does it toggle the
	/// exit confirmation; going through CreditsAction and OptionsAction keeps their saving and ad
	/// changes.
	/// </summary>
	public void EscapeButtonAction()
	{
		if (creditsPage.activeSelf)
		{
			CreditsAction();
		}
		else if (optionsPage.activeSelf)
		{
			OptionsAction();
		}
		else
		{
			exitOverlay.SetActive(!exitOverlay.activeSelf);
		}
	}
}
