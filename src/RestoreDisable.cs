/*
 * Deactivates its own GameObject in Awake, so the object is hidden once play starts.
 */
using UnityEngine;

public class RestoreDisable : MonoBehaviour 
{
	void Awake () 
	{
		gameObject.SetActive(false);
	}
}
