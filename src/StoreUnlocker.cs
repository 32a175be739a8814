/*
 * Slide-to-unlock handle: dragging moves it between startX and endX, and passing 90% of the way
 * triggers the store unlock. Update runs only while the handle springs back; it is enabled on
 * release and disabled on touch or on reaching the start.
 */
using UnityEngine;

public class StoreUnlocker : Touchable
{
	private Transform tf;
	public Camera mainCam;
	public float startX;
	public float endX;
	
	private float length;
	
	private bool unlockTriggered = false;
	
	public StorePage control;
	
	void Awake()
	{
		tf = transform;

		length = endX - startX;
		
		// Update stays off until the first release.
		this.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float percentAcross = (tf.localPosition.x - startX) / length;

		if (percentAcross <= 0.01f)
		{
			this.enabled = false;
			tf.SetLocalPositionX(startX);
		}
		else
		{
			// Each frame keeps 90% of the distance from the start, so from 50% the handle goes to
			// 45%, then 40.5%, until it snaps home below 1%.
			tf.SetLocalPositionX(startX + length * percentAcross * 0.9f);
		}
	}

	public override void OnTouchDown()
	{
		this.enabled = false;
	}
	
	public override void OnTouchDrag()
	{
		Vector3 pos = mainCam.ScreenToWorldPoint(Input.mousePosition);
		float newX = Mathf.Clamp(pos.x, startX, endX);
		
		tf.SetLocalPositionX(newX);
	
		float percentAcross = (newX - startX) / length;
		
		if (percentAcross > 0.9f && !unlockTriggered)
		{
			TriggerUnlock();
		}
	}
	
	public override void OnTouchUp()
	{
		if(!unlockTriggered)
		{
			this.enabled = true;
		}
	}

	private void TriggerUnlock()
	{
		unlockTriggered = true;
		// Blocks repeat unlocks for 3 seconds; ResetUnlock then re-enables Update so the handle
		// slides back.
		this.Reinvoke(ResetUnlock, 3);
		control.UnlockAction();
	}

	private void ResetUnlock()
	{
		unlockTriggered = false;
		this.enabled = true;
	}
}
