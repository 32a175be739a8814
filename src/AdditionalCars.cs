/*
 * Lets the player unlock extra cars either by watching a rewarded ad or, when no ad is cached,
 * through a store purchase. RefreshState and GetCar both branch on whether AdManager has a
 * rewarded video ready. GetCar remembers the car shown in the selection pane. RewardVideoShown,
 * driven by AdManager.onAdDismissed, then marks a car unlocked in SecurePrefs and selects it in
 * the pane.
 */
using UnityEngine;
using MIVEFEN.Ads;

//logic of free cars (availability)

public class AdditionalCars : MonoBehaviour
{
    public static AdditionalCars instance;

    public GameObject watch;
    public GameObject buy;

    private bool eventInitialized;

    /// <summary>
    /// Car number captured when an ad is requested; 0 means none, so the reward falls back to the
    /// first locked car.
    /// </summary>
    private int requestedCar;

    /// <summary>
    /// instance is overwritten on every Awake. Each object subscribes to the static event once,
    /// and OnDestroy takes it off again.
    /// </summary>
    private void Awake()
    {
        instance = this;
        RefreshState();

        if (!eventInitialized)
        {
            AdManager.onAdDismissed += RewardVideoShown;
            eventInitialized = true;
        }
    }

    private void OnDestroy()
    {
        AdManager.onAdDismissed -= RewardVideoShown;
    }

    /// <summary>
    /// Shows exactly one of the two buttons: watch when a rewarded video is cached, buy otherwise,
    /// including when AdManager.Instance is missing.
    /// </summary>
    public void RefreshState()
    {
        if (AdManager.Instance != null && AdManager.Instance.IsRewardedVideoCached())
        {
            watch.SetActive(true);
            buy.SetActive(false);
        }
        else
        {
            buy.SetActive(true);
            watch.SetActive(false);
        }
    }

    public void GetCar()
    {
        if (AdManager.Instance != null && AdManager.Instance.IsRewardedVideoCached())
        {
            requestedCar = MenuController.instance.carSelectPane.currentCarNum;
            AdManager.Instance.ShowRewardVideo();
        }
        else
        {
            StoreManager.GetItem(Global.Product.AdCars);
        }
    }

    /// <summary>
    /// A dismissal without award leaves all state as is. A car is unlocked when the key
    /// "AdditionalCar" plus its number holds "1". Example: if requestedCar 7 is already "1", the
    /// loop picks 6 when it is locked; if 6 through 9 are all "1", selectCar stays the last played
    /// car.
    /// </summary>
    private void RewardVideoShown(bool award)
    {
        if (!award)
        {
            return;
        }
        
        int selectCar = PlayerData.lastPlayedCarNum;

        if (requestedCar > 0 && SecurePrefs.GetString("AdditionalCar" + requestedCar) != "1")
        {
            SecurePrefs.SetString("AdditionalCar" + requestedCar, "1");
            selectCar = requestedCar;
        }
        else
        {
            for (int i = 6; i < 10; i++)
            {
                string str = "AdditionalCar" + i;
                if (SecurePrefs.GetString(str, string.Empty) != "1")
                {
                    selectCar = i;
                    SecurePrefs.SetString(str, "1");
                    break;
                }
            }    
        }
        
        // Cleared so a later dismissal does not unlock the same request again.
        requestedCar = 0;
        
        if (CarSelectPane.instance.gameObject.activeSelf)
        {
            CarSelectPane.instance.Toggle(selectCar);
        }
    }
}
