/*
 * Counts races per track direction and per car and skin, keeps a top speed, and reports
 * achievements when the counts or speed pass their thresholds. The data is stored in SecurePrefs
 * under "PlayerStats" as three ';'-separated fields: six '.'-joined track counts, car rows joined
 * by ',' (each row holding '.'-joined skin counts), and maxSpeed. Load rebuilds the arrays from
 * that string and falls back to Reset, which also saves, when the data is empty or malformed. The
 * Add methods update the counts in memory and check the achievements, but do not save.
 */
using System;
using System.Text;

/// <summary>
/// Class that stores info about game statistics
/// </summary>
public static class PlayerStats
{
    private const string prefsKey = "PlayerStats";
    /// <summary>
    /// Sizes used only by Reset: 6 car rows of 4 skin counts each, and 6 track slots.
    /// </summary>
    private const int carNum = 6;
    private const int carColorNum = 4;
    private const int trackNum = 6;

    /// <summary>
    /// Six slots: Monza, Canyon, Monza reversed, Canyon reversed, Country, Country reversed.
    /// </summary>
    public static int[] timesRacedOnTracks;
    public static int[][] timesRacedWithCars;

    public static int maxSpeed;

    #region Save and load
    public static void Load()
    {
        try
        {
            string playerStatsString = SecurePrefs.GetString(prefsKey);

            if (playerStatsString != string.Empty)
            {
                string[] dataSets = playerStatsString.Split(';');
                timesRacedOnTracks = Helper.ParseStringToIntArray(dataSets[0], '.');
                // A shorter saved track list is padded with zeros up to six; car rows keep
                // whatever count and length were saved.
                if (timesRacedOnTracks.Length < trackNum) Array.Resize(ref timesRacedOnTracks, trackNum);

                string[] cars = dataSets[1].Split(',');
                timesRacedWithCars = new int[cars.Length][];
                for (int i = 0; i < cars.Length; i++)
                {
                    timesRacedWithCars[i] = Helper.ParseStringToIntArray(cars[i], '.');
                }

                maxSpeed = int.Parse(dataSets[2]);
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

    public static void Save()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendCollection(timesRacedOnTracks, '.').Append(';');
        foreach (int[] carSet in timesRacedWithCars)
        {
            builder.AppendCollection(carSet, '.').Append(',');
        }
        builder.RemoveLast().Append(';');
        builder.Append(maxSpeed);
        SecurePrefs.SetString(prefsKey, builder.ToString());
    }

    private static void Reset()
    {
        timesRacedOnTracks = new int[trackNum];
        timesRacedWithCars = new int[carNum][];
        for (int i = 0; i < carNum; i++)
        {
            timesRacedWithCars[i] = new int[carColorNum];
        }
        Save();
    }
    #endregion

    /// <summary>
    /// Any track other than Monza, Canyon or Country is counted in slot 0. bestLapTime is not used
    /// in the count.
    /// </summary>
    public static void AddTrackCompletion(TrackInfo.Track track, bool isReverse, float bestLapTime)
    {
        int trackArrayIndex = 0;
        switch (track)
        {
            case TrackInfo.Track.Monza:
			trackArrayIndex = isReverse ? 2 : 0;
                break;
            case TrackInfo.Track.Canyon:
            trackArrayIndex = isReverse ? 3 : 1;
                break;
            case TrackInfo.Track.Country:
			trackArrayIndex = isReverse ? 5 : 4;
                break;
        }

        timesRacedOnTracks[trackArrayIndex]++;

        CheckForTrackAchiev();
    }

    private static void CheckForTrackAchiev()
    {
        bool allTracks = true;
        foreach (int timesRaced in timesRacedOnTracks)
        {
            // The achievement needs every slot to be above zero; it is reported again on each
            // later completion.
            if (timesRaced == 0) allTracks = false;
        }
        if (allTracks) GameServices.ReportAchiev(GameServices.AchievID.AllTracks);
    }

    public static void AddCarCompletion(CarModel model, int skin)
    {
        int carArrayIndex = 0;
        switch (model)
        {
            case CarModel.Blaze:
                carArrayIndex = 0;
                break;
            case CarModel.Bullet:
                carArrayIndex = 1;
                break;
            case CarModel.R18:
                carArrayIndex = 2;
                break;
            case CarModel.Sunstorm:
                carArrayIndex = 3;
                break;
            case CarModel.Tsunami:
                carArrayIndex = 4;
                break;
            case CarModel.Vice:
                carArrayIndex = 5;
                break;
        }

        // skin indexes the model's row, so it must fall within that row; rows made by Reset hold
        // skins 0–3. Models without a case land in row 0.
        timesRacedWithCars[carArrayIndex][skin]++;

        CheckForCarAchievs();
    }

    private static void CheckForCarAchievs()
    {
        // AllCars needs at least one nonzero skin count in every row; AllCarsAllColors needs every
        // count in every row to be nonzero.
        bool atLeastOneCarAchiev = true;
        bool carColorAchiev = true;

        foreach (int[] carSet in timesRacedWithCars)
        {
            bool atLeastOneRaced = false;
            bool raceWithAllColors = true;
            foreach (int car in carSet)
            {
                if (car != 0) atLeastOneRaced = true;
                else raceWithAllColors = false;
            }
            if (!raceWithAllColors) carColorAchiev = false;
            if (!atLeastOneRaced) atLeastOneCarAchiev = false;
        }

        if (atLeastOneCarAchiev) GameServices.ReportAchiev(GameServices.AchievID.AllCars);
        if (carColorAchiev) GameServices.ReportAchiev(GameServices.AchievID.AllCarsAllColors);
    }

    public static void SetNewMaxSpeed(int speed)
    {
        // Overwrites the stored value without comparing it to the old one. The thresholds are
        // strict: 271 reports both achievements, while 270 reports only the first.
        maxSpeed = speed;
        if (maxSpeed > 240) GameServices.ReportAchiev(GameServices.AchievID.MaxSpeed1);
        if (maxSpeed > 270) GameServices.ReportAchiev(GameServices.AchievID.MaxSpeed2);
    }
}
