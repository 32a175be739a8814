/*
 * Runs the garage menu, showing one car from carDetails at a time and keeping currentCarNum as the
 * index shared by the models, the name and stats displays, the skin buttons and PlayerData's
 * per-car skin array. SelectCar is the single path that switches cars: Toggle, the wrap-around
 * left and right actions and the constructor paths all go through it, and it refreshes the skin,
 * the unlock/select buttons and the extra-car lock overlay. Skin buttons call ChangeSkinAction,
 * which only stores the choice in memory. SelectAction turns the current car and skin into a new
 * Global.raceData with three opponents, saves PlayerData and hands control to the menu controller.
 */
using EventExtensions;
using UnityEngine;

/// <summary>
/// Holds and controls garage menu
/// </summary>
public class CarSelectPane : Pane, IEscapeBackable
{
	public CarDetails[] carDetails;

	public TextMesh carNameDisplay;
	public CarStatsDisplay carStatsDisplay;

	public GameObject unlockButton;
	public GameObject selectButton;

	public int currentCarNum = 0;
	int currentSkinNum;

	public Renderer[] skinButtonRenderers;
	/// <summary>
	/// Remembers which skin button is highlighted so SetSkin can give it back the unselected
	/// material before highlighting the new one.
	/// </summary>
	public Renderer currentSkinButtonRenderer;
	public Material skinButtonSelectedMat;
	public Material skinButtonUnselectedMat;
	public GameObject additionalCarLocks;

    public static CarSelectPane instance;
   
    void Awake()
    {
		// Lets other code reach the pane; SelectAction also reads currentCarNum through this
		// reference.
		instance = this;
    }

	void OnEnable()
	{
		// Subscribed only while the pane is enabled, so a premium purchase made from the open
		// garage refreshes the lock buttons; OnDisable removes it.
		PlayerData.PremiumUnlockedEvent += RefreshLock;
		EscapeButtonHandler.Register(this);
		AdManager.Instance.SetBannerVisibility(false);
        if (InstantVideo.instance != null)
            InstantVideo.instance.SetCanShow(false);
    }

	void OnDisable()
	{
		PlayerData.PremiumUnlockedEvent -= RefreshLock;
		EscapeButtonHandler.Deregister(this);
	}

	public override void Toggle(bool enable)
	{
		base.Toggle(enable);

		if (enable)
		{
			// Reopening the garage shows the car used last.
			SelectCar(PlayerData.lastPlayedCarNum);
		}
	}

	public void Toggle(int car)
	{
		base.Toggle(true);
		SelectCar(car);
	}

	void SelectCar(int carNum)
	{
		// Hides the previous model before showing the new one; on the first call currentCarNum is
		// still 0, so the first model is hidden and may be shown again.
		carDetails[currentCarNum].model.SetActive(false);
		CarDetails details = carDetails[carNum];
		details.model.SetActive(true);
		carNameDisplay.text = details.carName;
		carStatsDisplay.SetStats(details.speedStat, details.accelStat, details.handlingStat);
		currentCarNum = carNum;

		// The saved skin is restored only when the skin array exists; otherwise the last
		// highlighted skin button stays as it was.
		if (PlayerData.lastPlayerCarSkinNums != null)
		{
			SetSkin(PlayerData.lastPlayerCarSkinNums[carNum]);
		}

		RefreshLock();

        // Cars with an index above 5 count as additional cars, and the overlay shows unless
        // SecurePrefs holds something other than "0" for them; for car 7 the key is
        // "AdditionalCar7", and a missing key reads as "0".
        if (currentCarNum > 5 && SecurePrefs.GetString("AdditionalCar" + currentCarNum, "0") == "0")
            additionalCarLocks.SetActive(true);
        else
            additionalCarLocks.SetActive(false);
    }

	void RefreshLock()
	{
		if (PlayerData.IsCarUnlocked(currentCarNum))
		{
			unlockButton.SetActive(false);
			selectButton.SetActive(true);
		}
		else
		{
			unlockButton.SetActive(true);
			selectButton.SetActive(false);
		}
	}

	/// <summary>
	/// skinNum indexes both the car's skins and skinButtonRenderers, so it must be valid for both
	/// arrays.
	/// </summary>
	public void SetSkin(int skinNum)
	{
		CarDetails details = carDetails[currentCarNum];
		// Changes the texture on the car's material itself, so every renderer using that material
		// shows the new skin.
		details.mat.mainTexture = details.skins[skinNum];

		if (currentSkinButtonRenderer) currentSkinButtonRenderer.material = skinButtonUnselectedMat;

		currentSkinButtonRenderer = skinButtonRenderers[skinNum];
		currentSkinButtonRenderer.material = skinButtonSelectedMat;
	}

	public void ChangeSkinAction(int skinNum)
	{
		SetSkin(skinNum);
		// Stored per car but not written out here; SelectAction and BackAction call
		// PlayerData.Save.
		PlayerData.lastPlayerCarSkinNums[currentCarNum] = skinNum;
	}

	void CarLeftAction()
	{
		// Wraps around: stepping left from car 0 goes to the last car.
		if (currentCarNum <= 0) SelectCar(carDetails.Length-1);
		else SelectCar(currentCarNum - 1);
	}

    void CarRightAction()
    {
        // Wraps around: stepping right from the last car goes back to car 0.
        if (currentCarNum >= carDetails.Length - 1) SelectCar(0);
        else SelectCar(currentCarNum + 1);
    }

	void SelectAction()
	{
        //Forbid selecting addition car not purchased
        if(instance.currentCarNum > 5 && SecurePrefs.GetString("AdditionalCar" + instance.currentCarNum, "0") == "0")
        {
            return;
        }

		// The Car component's type becomes the model, and the stored skin is clamped to 0–3 by the
		// CarInfo constructor; RaceData fills in three opponents and their names.
		Global.raceData = new RaceData(
			new CarInfo(carDetails[currentCarNum].GetComponent<Car>().type, PlayerData.lastPlayerCarSkinNums[currentCarNum]),
            3);
		// Saved before leaving so the garage reopens on this car next time.
		PlayerData.lastPlayedCarNum = currentCarNum;
		PlayerData.Save();

		MenuController.instance.ContinueFromCarSelect();
	}

	void UnlockAction()
	{
		MenuController.instance.ShowStore();
	}

    void BackAction()
    {
		MenuController.instance.BackFromCarSelect();
		// Saves any skin choices made while browsing.
		PlayerData.Save();
    }

	public void EscapeButtonAction()
	{
		BackAction();
	}
}
