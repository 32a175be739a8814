/*
 * Rotates each spinner about its z axis by its matching speed in degrees per second.
 */
using UnityEngine;

/// <summary>
/// Rotates loading wheel.
/// </summary>
public class LoadingSpinner : MonoBehaviour
{
	public Transform[] spinners;
	public float[] speeds;

	void Update()
	{
		for (int i = 0; i < spinners.Length; i++)
		{
			spinners[i].Rotate(0f, 0f, speeds[i] * Time.deltaTime);
		}
	}
}
