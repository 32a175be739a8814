/*
 * Slides the selection underlay to the swipe or tilt position set by Options.SteeringWithGyro, on
 * enable and after each choice, which also writes the option.
 */
using UnityEngine;

public class OptionsControlsSwitcher : MonoBehaviour
{
	public float swipeX;
	public float tiltX;
	public Transform selectedUnderlay;
	
	void OnEnable()
	{
		Refresh();
	}
	
	private void Refresh()
	{
		if (!Options.SteeringWithGyro)
		{
			selectedUnderlay.SetLocalPositionX(swipeX);
		}
		else
		{
			selectedUnderlay.SetLocalPositionX(tiltX);
		}
	}

	private void SwipeChosenAction()
	{
		Options.SteeringWithGyro = false;
		
		Refresh();
	}
	
	private void TiltChosenAction()
	{
		Options.SteeringWithGyro = true;
		
		Refresh();
	}
}
