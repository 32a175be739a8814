/*
 * Popup reached through a static instance that MenuController sets by calling Init; until then, or
 * once the object is destroyed, Show and Hide do nothing. Continue starts player authentication,
 * while cancel and escape close the popup.
 */
using UnityEngine;

public class PopupGPS : MonoBehaviour, IEscapeBackable
{
	private static PopupGPS instance;

	public void Init()
	{
		instance = this;
	}

	public static void Show()
	{
		if (instance)
		{
			instance.gameObject.SetActive(true);
		}
	}

	public static void Hide()
	{
		if (instance)
		{
			instance.gameObject.SetActive(false);
		}
	}

	private void CancelAction()
	{
		gameObject.SetActive(false);
	}
	
	private void ContinueAction()
	{
		GameServices.AuthenticatePlayer();
	}

	private void OnEnable()
	{
		EscapeButtonHandler.Register(this);
	}
	
	private void OnDisable()
	{
		EscapeButtonHandler.Deregister(this);
	}
	
	public void EscapeButtonAction()
	{
		CancelAction();
	}
}
