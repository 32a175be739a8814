/*
 * Static rating helper holding flags for a played game, enough launches and a rating this session;
 * TryShowing and Show return false in every case.
 */
using UnityEngine;
public static class RatingManager 
{
	public static bool hasPlayedAGame = false;
	static bool hasLaunchedEnoughTimes = false;
	static bool hasRatedThisSession = false;

	static string shopType = "AND";
	static string samsungProductID = string.Empty;
	static string manualMarketLink = string.Empty;
	const string prefsKey = "Rate";

	public static void Init()
	{
		
	}
	
	public static bool TryShowing()
	{
		return false;
	
	}
	
	static void InitPlugin()
	{
	}
	
	static bool Show()
	{
		return false;
	}
}
