/*
 * In Awake, sets a uniform scale on the transform, but only when Device.ScreenAspect reports
 * ScreenAspect.AR_43.
 */
using UnityEngine;

public class Scale43 : MonoBehaviour 
{
	public float scale;

	void Awake () 
	{
		if(Device.ScreenAspect == ScreenAspect.AR_43)
		{
			transform.localScale = new Vector3(scale,scale,scale);
		}
	}
}
