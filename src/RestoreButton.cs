using UnityEngine;

public class RestoreButton : ButtonWithSound
{
	// Use this for initialization
	
	void Start ()
	{
		// The restore button is always hidden when the scene starts.
		gameObject.SetActive(false);
	}
}
