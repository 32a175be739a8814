/*
 * Offline warning shown before a race. hasBeenIgnored is static, so after one Continue, later
 * offline starts skip the popup; escape counts as Continue, not cancel.
 */
using UnityEngine;

public class PopupNoNet : MonoBehaviour, IEscapeBackable
{
	public static bool hasBeenIgnored = false;
	
	private void CancelAction()
	{
		gameObject.SetActive(false);
	}
	
	private void ContinueAction()
	{
		hasBeenIgnored = true;
		gameObject.SetActive(false);
		MenuController.instance.ContinueFromTrackSelect();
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
		ContinueAction();
	}
}
