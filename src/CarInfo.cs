using System;
using UnityEngine;

/// <summary>
/// Class describing a car taking part in a race: its model, skin and
/// driver name.
/// </summary>
public class CarInfo
{
	/// <summary>
	/// Model of the car.
	/// </summary>
	public CarModel model;

	/// <summary>
	/// Skin of the car.
	/// </summary>
	public int skin;

	/// <summary>
	/// Name of the player.
	/// </summary>
	public string name;

	public CarInfo()
	{
		// Integer Random.Range excludes its maximum, so models 0..5 and skins 0..3.
		model = (CarModel)UnityEngine.Random.Range(0, 6);
		skin = UnityEngine.Random.Range(0, 4);
	}

	public CarInfo(CarModel model)
	{
		this.model = model;
		skin = UnityEngine.Random.Range(0, 4);
	}

	public CarInfo(CarModel model, int skin)
	{
		this.model = model;
		// Out-of-range skins are clamped. For example, 7 becomes 3 and -1 becomes 0.
		this.skin = Mathf.Clamp(skin, 0, 3);
	}

	public static CarInfo GetRandomUpToMidTier()
	{
		CarModel carModel = CarModel.Tsunami;
		// Five equally likely outcomes. A roll of 4 keeps the Tsunami default.
		int num = UnityEngine.Random.Range(0, 5);
		switch (num)
		{
			case 0:
				carModel = CarModel.Bullet;
				break;
			case 1:
				carModel = CarModel.Blaze;
				break;
			case 2:
				carModel = CarModel.Sunstorm;
				break;
			case 3:
				carModel = CarModel.Vice;
				break;
		}
		return new CarInfo(carModel);
	}
}
