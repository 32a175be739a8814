/*
 * Holds state shared across scenes, mainly the race set up in the garage, and runs one-time setup
 * in two stages guarded by flags. Init loads options, names and race statistics; LateInit sets up
 * the escape button handler.
 */
using UnityEngine;


/// <summary>
/// Holds the global state of the app.
/// </summary>
public static class Global
{
    public static RaceData raceData;
    public static bool isCurrTrackReversed;

	public static bool forceBuiltinCarSetups;

    private static bool initialized;
    private static bool lateInitialized;

	public static bool startRecordingOnLoad = true;

    /// <summary>
    /// Store item numbers for StoreManager.GetItem.
    /// </summary>
    public static class Product
    {
        public const int AdCars = 1;
    }

    /// <summary>
    /// Repeat calls do nothing; loading happens in the order Options, NameManager, PlayerStats.
    /// </summary>
    public static void Init()
    {
        if (!initialized)
        {
            Options.Load();
            NameManager.Init();
			PlayerStats.Load();
            initialized = true;
        }
    }

    /// <summary>
    /// Separate flag, so it runs at most once whether or not Init has run.
    /// </summary>
    public static void LateInit()
    {
        if (!lateInitialized)
        {
            EscapeButtonHandler.Init();
			lateInitialized = true;
        }
    }
}
