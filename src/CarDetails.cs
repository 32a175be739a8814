using UnityEngine;

/// <summary>
/// Describes what info should be displayed for a car.
/// </summary>
public class CarDetails : MonoBehaviour
{
	public GameObject model;

	public Material mat;
	/// <summary>
	/// Indexed by skin number, as set by CarSelectPane.SetSkin.
	/// </summary>
	public Texture2D[] skins;

	public string carName;
	public float speedStat;
	public float accelStat;
	public float handlingStat;

	public int price;
}
