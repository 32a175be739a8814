/*
 * Keeps the player profile in static fields and stores it as one ';'-separated string under
 * "Player" in SecurePrefs. Load falls back to Reset defaults when the string is missing or any
 * field fails to parse. Save writes the fields in a fixed order that Load reads back by position.
 * PremiumBought saves the flag first and then fires PremiumUnlockedEvent for listeners such as the
 * garage.
 */
using System;
using System.Text;
using EventExtensions;
using MIVEFEN.Ads;
using MIVEFEN.Rater;
using MIVEFEN.Rater.Standard;
using UnityEngine;

/// <summary>
/// Class that stores info about player
/// </summary>
public static class PlayerData
{
	private const bool defaultPremiumState = false;

	public static string name;
	public static int lastPlayedCarNum;
	/// <summary>
	/// Indexed by car number; Save and Reset create it with 10 entries when none exists.
	/// </summary>
	public static int[] lastPlayerCarSkinNums;
	public static bool premiumVersion;
	public static int trainingRaces;
	public static bool loggedWithGameService;

	public static event EventDelegate PremiumUnlockedEvent;

	/// <summary>
	/// Returns true for every car number.
	/// </summary>
	public static bool IsCarUnlocked(int carNum)
	{
		return true;
	}
	public static bool IsTrackUnlocked(int trackNum)
	{
		return true;
	}

	public static void SetNick(string newNick)
	{
		name = newNick;
		Save();
	}

	private const string prefsKey = "Player";

	public static void Save()
	{
		// Field layout: name;car;skins;premium;name;training;logged, such as "You;0;…;0;You;1;0"
		// after a reset.
		StringBuilder builder = new StringBuilder();
		// The separator is dropped from the name, so a nick holding it does not shift the fields.
		string savedName = name == null ? null : name.Replace(";", string.Empty);
		builder.Append(savedName).Append(';');
		builder.Append(lastPlayedCarNum).Append(';');

		// A null array is replaced with ten zeros, so the skins field is always written.
		if (lastPlayerCarSkinNums == null)
		{
			lastPlayerCarSkinNums = new int[10];
		}

		builder.AppendCollection(lastPlayerCarSkinNums).Append(';');
		builder.Append(premiumVersion.ToBit()).Append(';');
		// The name is written a second time at position 4; Load reads both, and position 4 is
		// applied last.
		builder.Append(savedName).Append(';');
		builder.Append(trainingRaces).Append(';');
		builder.Append(loggedWithGameService.ToBit());
		SecurePrefs.SetString(prefsKey, builder.ToString());
		PlayerPrefs.Save();
	}

	public static void Load()
	{
		try
		{
			// Missing data, too few fields or any parse error ends in Reset; Reset does not save,
			// so the stored string stays as it was until the next Save.
			string info = SecurePrefs.GetString(prefsKey);

			if (!string.IsNullOrEmpty(info))
			{
				string[] values = info.Split(';');
				name = values[0];
				lastPlayedCarNum = int.Parse(values[1]);
				lastPlayerCarSkinNums = Helper.ParseStringToIntArray(values[2]);
				premiumVersion = int.Parse(values[3]) == 1;
				name = values[4];
				trainingRaces = int.Parse(values[5]);
				loggedWithGameService = int.Parse(values[6]) == 1;
			}
			else
			{
				throw new Exception("No data");
			}
		}
		catch (Exception)
		{
			Reset();
		}
	}

	/// <summary>
	/// Saves before firing the event, so listeners already see the stored premium state.
	/// </summary>
	public static void PremiumBought()
	{
		premiumVersion = true;
		Save();

		PremiumUnlockedEvent.Fire();

        AdManager.Instance.SetBannerVisibility(false);
        InstantVideo.instance.SetCanShow(false);
    }

	public static void LoggedWithGameService()
	{
		// Writes only on the first login, avoiding repeated saves.
		if (!loggedWithGameService)
		{
			loggedWithGameService = true;
			Save();
		}
	}

	private static void Reset()
	{
		name = "You";
		lastPlayedCarNum = 0;
		lastPlayerCarSkinNums = new int[10];
		premiumVersion = defaultPremiumState;
		trainingRaces = 1;
		loggedWithGameService = false;
	}
}
