/*
 * Hides its own GameObject when cancelled.
 */
using UnityEngine;

public class Popup : MonoBehaviour
{
	private void Hide()
	{
		gameObject.SetActive(false);
	}

	private void CancelAction()
	{
		Hide();
	}
}
