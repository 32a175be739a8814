/*
 * Wraps the Unibill purchase API for a single item with the id "unlockEverything". Init looks the
 * item up, attaches purchase handlers and starts the biller, and once the biller reports ready,
 * transactions are restored. A completed purchase grants premium, sets the extra-car flags, hides
 * the car locks and turns off banner and instant-video ads. Purchase and restore requests first
 * check network reachability.
 */
using System;
using UnityEngine;


public class StoreManager : MonoBehaviour
{
	public enum PurchableType
	{
		none = 0,
		unlockEverything = 1,
	}
	
	private static StoreManager _instance;
	private static bool productsLoaded = false;
	private static bool canMakePurchases  = true;
	
	/// <summary>
	/// Null when the lookup in Init finds nothing; GetIAP then buys by the id string instead.
	/// </summary>
	public static PurchasableItem UnlockEverything;
	
	
	/* singleton establish
	* --------------------------------------------------*/
	
	private static object _lock = new object();
	private static bool applicationIsQuitting = false;
	
	public static StoreManager Instance
	{
		get
		{
			if (applicationIsQuitting) {
				return null;
			}
			
			lock(_lock)
			{
				if (_instance == null)
				{
					_instance = (StoreManager) FindObjectOfType(typeof(StoreManager));
					
					if (FindObjectsOfType(typeof(StoreManager)).Length > 1)
					{
						return _instance;
					}
					
					if (_instance == null)
					{
						GameObject singleton = new GameObject();
						_instance = singleton.AddComponent<StoreManager>();
						singleton.name = "(singleton) " + typeof(StoreManager).ToString();
						DontDestroyOnLoad(singleton);
					}
				}
				
				return _instance;
			}
		}
	}
	/* singleton establish
	* --------------------------------------------------*/
	
	
	void OnDestroy()
	{
		applicationIsQuitting = true;
	}
	
	public void Init()
	{

		UnlockEverything = Unibiller.GetPurchasableItemById ("unlockEverything");

		//Handle purchases.
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseFailed +=HandleonPurchaseFailed;
		Unibiller.onPurchaseComplete += OnPurchased;
		Unibiller.onBillerReady +=onInitialised;
		Unibiller.Initialise();
	}
	
	/// <summary>
	/// Every listed reason is ignored; an unlisted enum value throws ArgumentOutOfRangeException.
	/// </summary>
	private static void HandleonPurchaseFailed(Unibill.PurchaseFailedEvent obj)
	{
		switch (obj.Reason)
		{
		case Unibill.PurchaseFailureReason.BillingUnavailable:
			break;
		case Unibill.PurchaseFailureReason.DuplicateTransaction:
			break;
		case Unibill.PurchaseFailureReason.ExistingPurchasePending:
			break;
		case Unibill.PurchaseFailureReason.ItemAlreadyOwned:
			break;
		case Unibill.PurchaseFailureReason.ItemDoesNotExist:
			break;
		case Unibill.PurchaseFailureReason.ItemUnavailable:
			break;
		case Unibill.PurchaseFailureReason.PaymentDeclined:
			break;
		case Unibill.PurchaseFailureReason.Unknown:
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
    }

    public static void onInitialised(UnibillState result)
	{
		Debug.Log ("unibil - onInitialised - "+ result);
		// Restores transactions as soon as the biller is ready, whatever state it reports.
		Unibiller.restoreTransactions ();
	}
	
	public static void onTransactionsRestored(bool success)
	{
    }
	
	/// <summary>
	/// Runs for any completed item, whichever was bought. PremiumBought is called only when premium
	/// is not yet set, but the car flags and ad settings are applied every time.
	/// </summary>
	public static void OnPurchased(PurchasableItem item)
	{
		if (!PlayerData.premiumVersion)
		{ 
			PlayerData.PremiumBought();
		}
		
		SecurePrefs.SetString("AdditionalCar6", "1");
		SecurePrefs.SetString("AdditionalCar7", "1");
		SecurePrefs.SetString("AdditionalCar8", "1");
		SecurePrefs.SetString("AdditionalCar9", "1");
		
		// The car selection pane may not exist in the current scene.
		if(CarSelectPane.instance != null)
			CarSelectPane.instance.additionalCarLocks.SetActive(false);
		
		AdManager.Instance.SetBannerVisibility(false);
		InstantVideo.instance.SetCanShow(false);
	}

    public static void onCancelled(PurchasableItem item)
    {
    }
	
	public static void onFailed(PurchasableItem item)
	{
	}
	
	static void GetIAP(int itemNum)
	{
		// With no network, shows the menu's no-network popup and returns without starting a
		// purchase; MenuController.instance must exist.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			MenuController.instance.noNetPopupGeneral.SetActive(true);
			return;
        }

	    if (UnlockEverything == null)
	    {
            Unibiller.initiatePurchase("unlockEverything");
        }
	    else
	    {
	        Unibiller.initiatePurchase(UnlockEverything);
        }
	}
	
	public static void GetItem(int itemNum)
	{
		// itemNum is not used; every call requests the same item.
		GetIAP(0);
	}
	
	public static void Restore()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			MenuController.instance.noNetPopupGeneral.SetActive(true);
			return;
		}

		Unibiller.restoreTransactions ();
	}
}
