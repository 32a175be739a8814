/*
 * Static front end over the Prime31 Play Games plugin for sign-in, leaderboards and achievements.
 * Init makes the listener singleton exist, starts authentication and switches the plugin's debug
 * log off. The sign-in result arrives through GPGSEventListenerImpl's static events, and the
 * handlers here detach after either outcome. ReportTimes turns the track and its direction into a
 * leaderboard name and a lap target, and ReportScore parses that name back into ELeaderboardID to
 * find the Android ID. Nothing is submitted unless the player is signed in.
 */
using System.Collections.Generic;
using System;
using Prime31;
using MIVEFEN.GPS;
public static class GameServices
{
	const string prefsKey = "GameServicesAsked";
	
	public enum AchievID
	{
		AllTracks=0,            
		AllColors,
		AllCarsAllColors,
		AllCars,
		MaxSpeed1,
		MaxSpeed2,
		BarelyWon,
		EqualLaps,
		Track1Lap,
		Track2Lap,
		Track3Lap,
		Track4Lap,
		Track5Lap,
		Track6Lap
	}
	
	public enum ELeaderboardID
	{
		bestlap_monza,
		totaltime_monza,
		bestlap_canyon,
		totaltime_canyon,
		bestlap_aznom,
		totaltime_aznom,
		bestlap_ravine,
		totaltime_ravine,
		bestlap_country,
		totaltime_country,
		bestlap_highway,
		totaltime_highway
	}
	
	static bool initialized = false;

	/// <summary>
	/// One-shot callback, run after the next successful sign-in and then cleared; a failed sign-in
	/// leaves it in place.
	/// </summary>
	public static Action authAction = null;

	/// <summary>
	/// AchievIDs with no entry here, such as AllColors, Track5Lap and Track6Lap, are dropped
	/// without notice by ReportAchiev's TryGetValue.
	/// </summary>
	static readonly Dictionary<AchievID, string> androidAchievIDMap = new Dictionary <AchievID, string> ()
	{
		{AchievID.AllTracks,"CgkI7c3FufUbEAIQBg"},
		{AchievID.AllCarsAllColors,"CgkI7c3FufUbEAIQCQ"},
		{AchievID.AllCars,"CgkI7c3FufUbEAIQBA"},
		{AchievID.MaxSpeed1,"CgkI7c3FufUbEAIQBw"},
		{AchievID.MaxSpeed2,"CgkI7c3FufUbEAIQCA"},
		{AchievID.BarelyWon,"CgkI7c3FufUbEAIQBQ"},
		{AchievID.EqualLaps,"CgkI7c3FufUbEAIQCg"},
		{AchievID.Track1Lap,"CgkI7c3FufUbEAIQCw"},
		{AchievID.Track2Lap,"CgkI7c3FufUbEAIQDA"},
		{AchievID.Track3Lap,"CgkI7c3FufUbEAIQDQ"},
		{AchievID.Track4Lap,"CgkI7c3FufUbEAIQDg"},
	};
	
	/// <summary>
	/// Keys are found by Enum.Parse on strings built as "bestlap_" or "totaltime_" plus a track
	/// name, so each enum member name must match that pattern exactly.
	/// </summary>
	static readonly Dictionary<ELeaderboardID, string> androidLeaderboardIDs = new Dictionary<ELeaderboardID, string>()
	{
		{ELeaderboardID.bestlap_monza,"CgkI7c3FufUbEAIQAg"},
		{ELeaderboardID.totaltime_monza,"CgkI7c3FufUbEAIQAw"},
		{ELeaderboardID.bestlap_canyon,"CgkI7c3FufUbEAIQDw"},
		{ELeaderboardID.totaltime_canyon,"CgkI7c3FufUbEAIQEA"},
		{ELeaderboardID.bestlap_aznom,"CgkI7c3FufUbEAIQEQ"},
		{ELeaderboardID.totaltime_aznom,"CgkI7c3FufUbEAIQEg"},
		{ELeaderboardID.bestlap_ravine,"CgkI7c3FufUbEAIQEw"},
		{ELeaderboardID.totaltime_ravine,"CgkI7c3FufUbEAIQFA"},
		{ELeaderboardID.bestlap_country,"CgkI7c3FufUbEAIQFw"},
		{ELeaderboardID.totaltime_country,"CgkI7c3FufUbEAIQGQ"},
		{ELeaderboardID.bestlap_highway,"CgkI7c3FufUbEAIQGA"},
		{ELeaderboardID.totaltime_highway,"CgkI7c3FufUbEAIQGg"},
	};
	
	

	public static void Init()
	{
		// The body of Init is empty, so this call just makes the getter create the listener, whose
		// OnEnable hooks the plugin events before authenticate runs.
		GPGSEventListenerImpl.Instance.Init();
		AuthenticatePlayer();
		EnebleDebugMode();
	}
	
	public static void AuthenticatePlayer()
	{
		// Removing before adding keeps one subscription when this is called again; removing a
		// handler that is not attached does nothing.
		GPGSEventListenerImpl.onAuthenticateFailedEvent -= OnAuthenticationFailedEvent;
		GPGSEventListenerImpl.onAuthenticateFailedEvent += OnAuthenticationFailedEvent;
		GPGSEventListenerImpl.onAuthenticateSuccessEvent -= OnAuthenticationSucceededEvent;
		GPGSEventListenerImpl.onAuthenticateSuccessEvent += OnAuthenticationSucceededEvent;
		
		PlayGameServices.authenticate();
	}

	public static bool IsPlayerAuthenticated()
	{
		return PlayGameServices.isSignedIn();
	}

	public static void LogOut()
	{
		PlayGameServices.signOut();
	}

	public static void ShowLeaderboards()
	{
		PlayGameServices.showLeaderboards();
	}

	public static void ShowAchievements()
	{
		PlayGameServices.showAchievements();
	}
	
	static void EnebleDebugMode()
	{
		PlayGameServices.enableDebugLog (false);
	}

	/// <summary>
	/// Example: reversed Canyon gives "ravine", target 71 and index 3, so a 70.5 s lap unlocks
	/// Track4Lap and the times go to the ravine boards. A track that matches no branch keeps an
	/// empty name, target 0 and index -1.
	/// </summary>
	public static void ReportTimes(TrackInfo trackInfo, float lapTime, float totalTime,bool reportTotalTime = true)
	{
		string trackName = string.Empty;
		float targetTime = 0;
		int achievIndex = -1;

		if (trackInfo.track == TrackInfo.Track.Monza)
		{
			if(trackInfo.reversed)
			{
				trackName ="aznom";
				targetTime = 127;
				achievIndex = 2;
			}
			else
			{
				trackName="monza";
				targetTime = 124;
				achievIndex = 0;
			}
		}
		else if(trackInfo.track == TrackInfo.Track.Canyon)
		{
			if (trackInfo.reversed)
			{
				trackName ="ravine";
				targetTime = 71;
				achievIndex = 3;
			}
			else
			{
				trackName="canyon";
				targetTime = 70;
				achievIndex = 1;
			}
		}
		else if(trackInfo.track == TrackInfo.Track.Country)
		{
			if (trackInfo.reversed)
			{
				trackName ="highway";
				targetTime = 76;
				achievIndex = 5;
			}
			else
			{
				trackName="country";
				targetTime = 77;
				achievIndex = 4;
			}
		}
		
		// This check comes before the empty-name return, so an unmatched track with a lap of 0 or
		// less still calls ReportLapAchiev(-1), which matches no case.
		if(lapTime <= targetTime)
		{
			ReportLapAchiev(achievIndex);
		}
		
		// Desert and Test have no leaderboards.
		if (trackName == string.Empty)
			return;

		ReportLapTime(trackName, lapTime);

		if (reportTotalTime) 
		{
			ReportTotalTime (trackName, totalTime);
		}
	}

	public static void ReportLapTime(string trackLeaderboardName, float time)
	{
		ReportTime("bestlap_" + trackLeaderboardName, time);

	}

	public static void ReportTotalTime(string trackLeaderboardName, float time)
	{
		ReportTime("totaltime_" + trackLeaderboardName, time);
	}

	public static void ReportAchiev(AchievID achievID)
	{
		string achievementID;
		if (IsPlayerAuthenticated() && androidAchievIDMap.TryGetValue(achievID, out achievementID))
		{
			PlayGameServices.unlockAchievement (achievementID,true);
		}
	}

	/// <summary>
	/// Index order follows ReportTimes: 0 monza, 1 canyon, 2 aznom, 3 ravine, 4 country, 5 highway;
	/// any other value is ignored.
	/// </summary>
	public static void ReportLapAchiev(int trackIndex)
	{
		switch(trackIndex)
		{
			case 0:
			ReportAchiev (AchievID.Track1Lap);
			break;
			case 1:
			ReportAchiev (AchievID.Track2Lap);
			break;
			case 2:
			ReportAchiev (AchievID.Track3Lap);
			break;
			case 3:
			ReportAchiev (AchievID.Track4Lap);
			break;
			case 4:
			ReportAchiev(AchievID.Track5Lap);
			break;
			case 5:
			ReportAchiev(AchievID.Track6Lap);
			break;
		}
	}

	static void ReportTime(string leaderboardID, float time)
	{
		// Seconds become whole milliseconds by truncation, e.g. 71.2346 s gives 71234.
		long timeValue = (int)(time * 1000.0f);

		if (IsPlayerAuthenticated())
		{
			ReportScore(leaderboardID, timeValue);
		}
	}

	static string PlayerName()
	{
		GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo();
		return playerInfo.name;
	}

	static void ReportScore(string id, long val)
	{
		// Enum.Parse throws ArgumentException for a name not in ELeaderboardID, so a public
		// ReportLapTime or ReportTotalTime call with an unknown track name fails here.
		var leaderboardID = (ELeaderboardID)Enum.Parse(typeof(ELeaderboardID), id);

		string androidLeaderboardID = androidLeaderboardIDs[leaderboardID];

		PlayGameServices.submitScore(androidLeaderboardID, val, string.Empty);
	}


	/// <summary>
	/// Stores the player's name, records the login, hides the popup and fires authAction once, then
	/// detaches both handlers so the next AuthenticatePlayer call starts fresh.
	/// </summary>
	static void OnAuthenticationSucceededEvent (string obj)
	{
		PlayerData.name = PlayerName();
		PlayerData.LoggedWithGameService();

		PopupGPS.Hide();

		if (authAction != null)
			authAction ();

		authAction = null;

		GPGSEventListenerImpl.onAuthenticateFailedEvent -= OnAuthenticationFailedEvent;
		GPGSEventListenerImpl.onAuthenticateSuccessEvent -= OnAuthenticationSucceededEvent;
	}

	static void OnAuthenticationFailedEvent (string obj)
	{
		GPGSEventListenerImpl.onAuthenticateFailedEvent -= OnAuthenticationFailedEvent;
		GPGSEventListenerImpl.onAuthenticateSuccessEvent -= OnAuthenticationSucceededEvent;
	}
}
