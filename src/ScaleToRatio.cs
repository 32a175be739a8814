/*
 * Scales the object by the screen aspect relative to 16:9, so at 4:3 it shrinks to 0.75.
 */
using UnityEngine;

public class ScaleToRatio : MonoBehaviour
{
	void Start()
	{
		transform.localScale *= Device.ScreenAspectRaw / 1.7777778f;
	}
}
