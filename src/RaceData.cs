using System;

/// <summary>
/// Holds data describing one race.
/// </summary>
public class RaceData
{
	/// <summary>
	/// The info for every car in the race. Index 0 will be the player's car
	/// </summary>
	public CarInfo[] carInfos;

	/// <summary>
	/// The track where the race will take place.
	/// </summary>
	public TrackInfo trackInfo;

	/// <summary>
	/// True if single-player.
	/// </summary>
	public bool single;

	/// <summary>
	/// The array is used as given, so the caller supplies every slot, with the player at index 0.
	/// </summary>
	public RaceData(CarInfo[] carInfos)
	{
		this.carInfos = carInfos;
	}

	public RaceData(CarInfo carInfo)
	{
		this.carInfos = new CarInfo[1] { carInfo };
	}

	/// <summary>
	/// Default race: three random opponents, so four cars in total.
	/// </summary>
	public RaceData() : this(3) { }

	/// <summary>
	/// Creates the most trivial data with default values: 
	/// Vice with skin 2 against the specified number of random opponents.
	/// </summary>
	/// <param name="opponentCount"></param>
	public RaceData(int opponentCount)
	{
		// Slot 0 is the player. Slots 1 to opponentCount are filled by RandomizeOpponents.
		carInfos = new CarInfo[opponentCount+1];
		carInfos[0] = new CarInfo(CarModel.Vice, 2);
		RandomizeOpponents();
	}

	public RaceData(CarInfo carInfo, int opponentCount)
	{
		carInfos = new CarInfo[opponentCount + 1];
		carInfos[0] = carInfo;
		RandomizeOpponents();
	}

	public RaceData(TrackInfo trackInfo) : this()
	{
		this.trackInfo = trackInfo;
	}

	public RaceData(int opponentCount, TrackInfo trackInfo) : this(opponentCount)
	{
		this.trackInfo = trackInfo;
	}

	private void FillOpponentsWithCar(CarModel car)
	{
		for (int i = 1; i < carInfos.Length; i++)
		{
			// Opponent i gets skin i, clamped to 0..3 by CarInfo, so opponents from the third on
			// share skin 3.
			carInfos[i] = new CarInfo(car, i);
		}
	}

	/// <summary>
	/// Determines random opponents based on the player's car.
	/// </summary>
	private void FillOpponentsRandomly()
	{
		CarModel playerCarType = carInfos[0].model;

		// Opponent slot indices, shuffled so the kind of opponent each slot gets varies. For three
		// opponents this starts as {1, 2, 3}.
		int[] places = GetPlaceArray(carInfos.Length - 1);
		places.Shuffle();

		if (carInfos.Length > 1)
		{
			//If player selects Tsunami one opponent will drive a Tsunami too
			if (playerCarType == CarModel.Tsunami) carInfos[places[0]] = new CarInfo(CarModel.Tsunami);
			else carInfos[places[0]] = new CarInfo();
		}

		if (carInfos.Length > 2)
		{
			if (playerCarType == CarModel.R18) carInfos[places[1]] = new CarInfo();
			else carInfos[places[1]] = CarInfo.GetRandomUpToMidTier();
		}

		// The third opponent and any after it drive a car up to the mid tier.
		for (int i = 2; i < places.Length; i++) carInfos[places[i]] = CarInfo.GetRandomUpToMidTier();
	}

	private int[] GetPlaceArray(int length)
	{
		int[] array = new int[length];
		for (int i = 0; i < length; i++) array[i] = i + 1;
		return array;
	}

	private void GenerateNames()
	{
		// Runs after the cars are filled, because it writes into the CarInfo objects already in
		// the array.
		carInfos[0].name = PlayerData.name;
		for (int i = 1; i < carInfos.Length; i++)
		{
			carInfos[i].name = NameManager.GetRandomName();
		}
	}

	public void EqualizeOpponents()
	{
		// Every opponent drives the player's model and differs only by skin.
		FillOpponentsWithCar(carInfos[0].model);
		GenerateNames();
	}

	public void RandomizeOpponents()
	{
		FillOpponentsRandomly();
		GenerateNames();
	}
}
