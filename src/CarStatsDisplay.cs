using UnityEngine;

/// <summary>
/// Handles display of a car status.
/// </summary>
public class CarStatsDisplay : MonoBehaviour
{
	public MeshBar speedBar;
	public MeshBar accelBar;
	public MeshBar handlingBar;

	/// <summary>
	/// The values are passed unchanged from CarDetails to each bar.
	/// </summary>
	public void SetStats(float speed, float accel, float handling)
	{
		speedBar.SetProgress(speed);
		accelBar.SetProgress(accel);
		handlingBar.SetProgress(handling);
	}
}
