/*
 * Store screen that closes itself when premium is unlocked, through an event subscription held
 * from Start to OnDestroy. Back and escape hide it and tell MenuController to log the screen
 * beneath; unlock requests item 0.
 */
using UnityEngine;

public class StorePage : MonoBehaviour, IEscapeBackable
{
	// Use this for initialization
	void Start ()
	{
		PlayerData.PremiumUnlockedEvent += UnlockPurchased;
	}

	void OnDestroy()
	{
		PlayerData.PremiumUnlockedEvent -= UnlockPurchased;
	}

	private void OnEnable()
	{
		EscapeButtonHandler.Register(this);
	}

	private void OnDisable()
	{
		EscapeButtonHandler.Deregister(this);
	}

	private void UnlockPurchased()
	{
		gameObject.SetActive(false);
	}

	private void BackAction()
	{
		gameObject.SetActive(false);
		
		MenuController.instance.StoreHidden();
	}
	
	public void UnlockAction()
	{
		StoreManager.GetItem(0);
	}
	
	private void RestoreAction()
	{
		StoreManager.Restore();
	}

	public void EscapeButtonAction()
	{
		BackAction();
	}
}
