/*
 * Holds recording sets for each track and direction and hands out a random recording for the
 * current race. Init spawns it from a prefab under the persistent anchor and stores it in the
 * static instance field.
 */
using UnityEngine;

public class RecordingManager : MonoBehaviour
{
    public static RecordingManager instance = null;
    
    public TrackRecordings monzaNormalRecordings;
    public TrackRecordings monzaRevRecordings;

    public TrackRecordings canyonNormalRecordings;
    public TrackRecordings canyonRevRecordings;

    public TrackRecordings countryNormalRecordings;
    public TrackRecordings countryRevRecordings;

    public static void Init()
    {
       instance = CreationHelper.SpawnLocal<RecordingManager>("Recordings/RecordingManager",
                                                                                PersistentAnchor.Get());
    }

    public string GetRandomForCurrentTrack(CarModel model)
    {
        var track = Global.raceData.trackInfo;
        
        TrackRecordings recordings = null;

        // Tracks other than Monza, Canyon and Country, or a set left unassigned, leave recordings
        // null and give an empty string.
        switch (track.track)
        {
            case TrackInfo.Track.Monza:
            recordings = track.reversed?monzaRevRecordings:monzaNormalRecordings;
            break;
            case TrackInfo.Track.Canyon:
            recordings = track.reversed?canyonRevRecordings:canyonNormalRecordings;
            break;
            case TrackInfo.Track.Country:
            recordings = track.reversed?countryRevRecordings:countryNormalRecordings;
            break;
        }
        
        if(recordings == null)
            return string.Empty;
        
        // The pick for the given car model comes from the chosen set.
        return recordings.GetRandomForCar(model);
    }
}
