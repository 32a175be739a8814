/// <summary>
/// Holds data that is used during the race menu.
/// </summary>
public class TrackInfo
{
	/// <summary>
	/// The track.
	/// </summary>
    public Track track;

	/// <summary>
	/// Is the track reversed?
	/// </summary>
    public bool reversed;

	/// <summary>
	/// Set day if it should be run on day.
	/// </summary>
    public bool isDay;

	/// <summary>
	/// Additional track parameter.
	/// </summary>
    public int additionalParam;

	public int selectedTrackNumber = -1;

	public int lapOverride = -1;

	/// <summary>
	/// The tracks available this build.
	/// </summary>
    public enum Track { Monza, Canyon, Country, Desert, Test};

    public TrackInfo(Track track, bool reversed = false, bool isDay = false)
    {
        this.track = track;
        this.reversed = reversed;
        this.isDay = isDay;
    }

    public TrackInfo(string trackName, bool reversed = false, bool isDay = false)
    {
        // Only the exact names listed in LevelNameToTrack are recognised. Any other string gives
        // Monza.
        this.track = LevelNameToTrack(trackName);
        this.reversed = reversed;
        this.isDay = isDay;
    }

    /// <summary>
    /// Gets the name of the level for loading. 
    /// </summary>
    /// <returns>The track level name.</returns>
    public string GetTrackLevelName()
    {
        // The returned strings must match the scene names exactly, spaces included.
        switch (track)
        {
            case Track.Monza:
                return "MonzaTrack";
            case Track.Canyon:
                return "Canyon Track";
            case Track.Country:
                return "CountryTrack";
            case Track.Desert:
                return "Desert";
            case Track.Test:
                return "Test Track";
            default:
                // Reached only for a Track value outside the declared members.
                return "Monza Track";
        }
    }

	/// <summary>
	/// Converts the name on a track to an entry in a track
	/// </summary>
	/// <returns>The track.</returns>
	/// <param name="trackName">Track name.</param>
    public Track LevelNameToTrack(string trackName)
    {
        switch (trackName)
        {
            case "Monza Track":
                return Track.Monza;
            case "Canyon Track":
                return Track.Canyon;
            case "Country Track":
                return Track.Country;
            case "Desert":
                return Track.Desert;
            case "Test Track":
                return Track.Test;
            default:
                return Track.Monza;
        }
    }
    public string GetRecordingsFolderName()
    {
        // For example, Canyon reversed gives "CanyonRev".
        return track.ToString() + (reversed ? "Rev" : "Nor");
    }

    public string ToLeaderboardName()
    {
        // Desert and Test have no case below and return an empty string.
        string name = string.Empty;
        switch (track)
        {
            case Track.Monza:
                name = reversed ? "aznom" : "monza";
                break;
            case Track.Canyon:
                name = reversed ? "ravine" : "canyon";
                break;
            case Track.Country:
                name = reversed ? "highway" : "country";
                break;

        }
        return name;
    }
}
