using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TrackInfo;

namespace Tests
{
    /// <summary>
    /// Calls the race scene makes: the timer, car spawning, ghost recordings, rival names and race
    /// data, and multi-touch.
    /// </summary>
    public class RaceSceneTests : EngineTest
    {
        [Fact]
        public void TimerRunsOnlyBetweenRunAndStopAndShowsMinutesSecondsAndHundredths()
        {
            TextMesh display = null;
            Timer timer = null;
            Host.RegisterLevel("Race", () =>
            {
                display = new GameObject("UI").AddComponent<TextMesh>();
                display.gameObject.AddComponent<UIControl>().timeDisplay = display;
                timer = new GameObject("Timer").AddComponent<Timer>();
            });
            Host.LoadFirstLevel("Race");
            Host.Run(1f);

            timer.Run();
            Host.Run(15f);
            Assert.Equal(13f, Timer.time, 2);
            Assert.Equal(Timer.FormatTime(Timer.time), display.text);
            timer.Stop();
            Host.Run(1f);
            Assert.Equal(13f, Timer.time, 2);
            timer.Reset();
            Assert.Equal(0f, Timer.time);
            Assert.Equal("00:00:05|12:03:50|01:01:01:25",
                Timer.FormatTime(0.05f) + "|" + Timer.FormatTime(723.5f) + "|" + Timer.FormatTime(3661.25f));
        }

        private static Material Mat(Car car, string part) =>
            car.GetComponentsInChildren<MeshRenderer>().First(r => r.name == part).sharedMaterial;

        [Fact]
        public void SpawnCarSkinsTheCarAndGivesOpponentsAnAi()
        {
            Start.Program.RegisterScenes();
            Global.raceData = new RaceData(new CarInfo(), 0) { trackInfo = new TrackInfo(Track.Canyon) };
            CarResourceManager manager = CarResourceManager.Create(null);

            Car player = manager.SpawnCar(0, new CarInfo(CarModel.R18, 2), true);
            Assert.Same(manager.r18.skins[2], Mat(player, "Body").mainTexture);
            Assert.NotNull(manager.canyonCubemap);
            Assert.Same(manager.canyonCubemap, Mat(player, "Body").GetTexture("_Cube"));
            Assert.Same(manager.r18.skins[2], Mat(player, "Wheel").mainTexture);
            Assert.False(player.GetComponent<CarController>().aiCar);
            Assert.Equal(Device.IsHardwareDecent(), player.GetComponent<CarDynamics>().skidmarks != null);
            Assert.Equal(2, player.transform.childCount); // no shadow on Android

            Car rival = manager.SpawnCar(1, new CarInfo(CarModel.Zentri303, 0), false);
            Assert.Equal(CarModel.Zentri303, rival.type);
            Assert.Equal("Zentri303WheelMat", Mat(rival, "Wheel").name);
            Assert.True(rival.GetComponent<CarController>().aiCar);
            Assert.Same(rival.GetComponent<AICar>(), rival.GetComponent<CarController>().aiCarScr);
            Assert.NotNull(rival.GetComponent<AISpeedLimitsSelector>());
        }

        [Fact]
        public void RecordingsAreForTheTrackAndCarAndNotOneOfTheLastThree()
        {
            Start.Program.RegisterScenes();
            RecordingManager.Init();
            RecordingManager manager = RecordingManager.instance;
            Global.raceData = new RaceData(new CarInfo(), 0) { trackInfo = new TrackInfo(Track.Canyon, true) };

            List<string> picks = Enumerable.Range(0, 8).Select(i => manager.GetRandomForCurrentTrack(CarModel.Vice)).ToList();
            Assert.All(picks, p => Assert.StartsWith("CanyonRev_Vice_", p));
            for (int i = 0; i + 4 <= picks.Count; i++)
            {
                Assert.Equal(4, picks.Skip(i).Take(4).Distinct().Count());
            }
            Assert.Equal("", manager.GetRandomForCurrentTrack(CarModel.Dragonfly));
        }

        [Fact]
        public void RivalsAreNamedNotAsTheLastFiveAndPickedByThePlayersCar()
        {
            NameManager.Init();
            string[] bases = (Resources.Load("Common/Text/names") as TextAsset).text.Split('\n');
            List<string> picks = NameManager.GetRandomNames(120)
                .Select(n => bases.Single(b => n.ToLowerInvariant().Contains(b))).ToList();
            for (int i = 0; i + 6 <= picks.Count; i++)
            {
                Assert.Equal(6, picks.Skip(i).Take(6).Distinct().Count());
            }

            PlayerData.name = "Me";
            for (int i = 0; i < 20; i++)
            {
                RaceData race = new RaceData(new CarInfo(CarModel.Tsunami, 0), 3);
                Assert.Equal("Me", race.carInfos[0].name);
                Assert.Contains(race.carInfos.Skip(1), c => c.model == CarModel.Tsunami);
                Assert.All(race.carInfos.Skip(1), c => Assert.True((int)c.model < 6 && c.skin < 4 && c.name.Length > 0));
                Assert.NotEqual(CarModel.R18, CarInfo.GetRandomUpToMidTier().model);
            }

            RaceData equal = new RaceData(new CarInfo(CarModel.Vice, -1), 3);
            equal.EqualizeOpponents();
            Assert.All(equal.carInfos, c => Assert.Equal(CarModel.Vice, c.model));
            Assert.Equal(new[] { 0, 1, 2, 3 }, equal.carInfos.Select(c => c.skin));
            Assert.All(new RaceData(new CarInfo(), 5).carInfos, c => Assert.True(c.name.Length > 0));

            Assert.Equal(Track.Monza, new TrackInfo("No Such Track").track);
            Assert.Equal("highway", new TrackInfo(Track.Country, true).ToLeaderboardName());
        }

        private static Vector2 Pad(string name, float x, Camera cam)
        {
            GameObject go = new GameObject(name);
            go.transform.localPosition = new Vector3(x, 0f, 0f);
            go.AddComponent<BoxCollider>().size = new Vector3(200f, 200f, 1f);
            go.AddComponent<BoolButton>();
            return cam.WorldToScreenPoint(go.transform.position);
        }

        [Fact]
        public void EachFingerHoldsItsOwnButton()
        {
            Vector2 gasAt = default, brakeAt = default;
            Host.RegisterLevel("Race", () =>
            {
                Camera cam = new GameObject("Camera").AddComponent<Camera>();
                cam.transform.localPosition = new Vector3(0f, 0f, -10f);
                cam.orthographicSize = 360f;
                MTouchSCamController touch = cam.gameObject.AddComponent<MTouchSCamController>();
                touch.cam = cam;
                touch.layerMask = -1;
                gasAt = Pad("Gas", 400f, cam);
                brakeAt = Pad("Brake", -400f, cam);
            });
            Host.LoadFirstLevel("Race");
            BoolButton gas = Find("Gas").GetComponent<BoolButton>(), brake = Find("Brake").GetComponent<BoolButton>();

            Host.Touch(3, gasAt, TouchPhase.Began);
            Host.Touch(5, brakeAt, TouchPhase.Began);
            Host.Frame();
            Assert.True(gas.isPressed && brake.isPressed);

            Host.Touch(5, gasAt, TouchPhase.Moved);
            Host.Touch(3, brakeAt, TouchPhase.Ended);
            Host.Frame();
            Assert.False(gas.isPressed);
            Assert.True(brake.isPressed);

            brake.keepPressed = true;
            Host.Touch(5, brakeAt, TouchPhase.Ended);
            Host.Touch(1, gasAt, TouchPhase.Began);
            Host.Frame();
            Assert.True(brake.isPressed);
            Object.Destroy(gas.gameObject);
            Host.Frame();
            Host.Touch(1, gasAt, TouchPhase.Moved);
            Host.Frame();
            Host.Touch(1, gasAt, TouchPhase.Ended);
            Host.Frame();
            NoErrors();
        }
    }
}
