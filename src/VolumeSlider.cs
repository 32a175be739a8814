/*
 * Drag slider for music or sound volume, chosen by isMusic: the pointer's x is mapped to 0 to 1
 * across startX to endX and written to Options. Awake reads the stored volume and Start places the
 * indicator.
 */
using UnityEngine;

public class VolumeSlider : Touchable
{
	public bool isMusic;
	public float startX;
	public float endX;
	private float length;
	private float currentVolume;
	
	private Transform indicator;
	public Camera mainCam;
	
	void Awake()
	{
		indicator = transform;
		length = endX - startX;
		
		currentVolume = isMusic ? Options.MusicVolume : Options.SoundVolume;
	}
	
	void Start()
	{
		SetIndicatorForCurrentVolume();
	}
	
	private void SetIndicatorForCurrentVolume()
	{
		indicator.SetLocalPositionX(currentVolume * length + startX);
	}
	
	private void ChangeVolume(float vol)
	{
		currentVolume = vol;
		
		if (isMusic)
		{
			Options.MusicVolume = currentVolume;
		}
		else
		{
			Options.SoundVolume = currentVolume;
		}
	}
	
	///
	/// Touchable overrides
	///
	
	public override void OnTouchDrag()
	{
		Vector3 pos = mainCam.ScreenToWorldPoint(Input.mousePosition);
		// Clamp01 keeps the volume in range; e.g. startX -1 and endX 1 give length 2, and a
		// pointer at x 0 sets the volume to 0.5.
		ChangeVolume(Mathf.Clamp01((pos.x - startX) / length));
		SetIndicatorForCurrentVolume();
	}
	
	public override void OnTouchUp()
	{
	}
}
