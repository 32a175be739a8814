/*
 * Lets the player choose swipe or tilt steering, stores the choice in Options and hands on to
 * MenuController.ControlsChosen. It is registered for the escape button only while enabled, and
 * escape acts as cancel.
 */
using UnityEngine;

public class PopupControls : MonoBehaviour, IEscapeBackable
{
	public void Toggle(bool enable)
	{
		gameObject.SetActive(enable);
	}
	
	public bool IsActive()
	{
		return gameObject.activeSelf;
	}

	private void SwipeAction()
	{
		Options.SteeringWithGyro = false;
		
		Continue();
	}

	private void TiltAction()
	{
		Options.SteeringWithGyro = true;

		Continue();
	}

	// ///
	// Egg->client interaction
	//

	private void Continue()
	{
		MenuController.instance.ControlsChosen();
	}

	private void OnEnable()
	{
		EscapeButtonHandler.Register(this);
	}

	private void OnDisable()
	{
		EscapeButtonHandler.Deregister(this);
	}
	
	private void CancelAction()
	{
		MenuController.instance.ControlsCancelled();
	}
	
	public void EscapeButtonAction()
	{
		CancelAction();
	}
}
