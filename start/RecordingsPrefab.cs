// The host that plays the engine's part: it builds what the scene files would. This file: the "Recordings/RecordingManager" prefab.
using UnityEngine;

namespace Start
{
    /// <summary>
    /// The prefab RecordingManager.Init loads from Resources: one TrackRecordings child for each
    /// track and direction, each with four placeholder laps for each of its cars. The recorded laps
    /// are not part of this code: each is named for its track, direction, car and number, and its
    /// text is that name.
    /// </summary>
    internal static class RecordingsPrefab
    {
        private const int LapCount = 4;

        public static GameObject Make()
        {
            GameObject root = Build.Obj("RecordingManager", null);
            RecordingManager manager = root.AddComponent<RecordingManager>();
            manager.monzaNormalRecordings = Track(root.transform, "MonzaNormal");
            manager.monzaRevRecordings = Track(root.transform, "MonzaRev");
            manager.canyonNormalRecordings = Track(root.transform, "CanyonNormal");
            manager.canyonRevRecordings = Track(root.transform, "CanyonRev");
            manager.countryNormalRecordings = Track(root.transform, "CountryNormal");
            manager.countryRevRecordings = Track(root.transform, "CountryRev");
            return root;
        }

        private static TrackRecordings Track(Transform parent, string track)
        {
            TrackRecordings recordings = Build.Obj(track + "Recordings", parent).AddComponent<TrackRecordings>();
            recordings.bullet = Laps(track, CarModel.Bullet);
            recordings.blaze = Laps(track, CarModel.Blaze);
            recordings.r18 = Laps(track, CarModel.R18);
            recordings.sunstorm = Laps(track, CarModel.Sunstorm);
            recordings.tsunami = Laps(track, CarModel.Tsunami);
            recordings.vice = Laps(track, CarModel.Vice);
            return recordings;
        }

        private static TextAsset[] Laps(string track, CarModel car)
        {
            TextAsset[] laps = new TextAsset[LapCount];
            for (int i = 0; i < LapCount; i++)
            {
                string name = track + "_" + car + "_" + (i + 1);
                laps[i] = new TextAsset(name) { name = name };
            }
            return laps;
        }
    }
}
