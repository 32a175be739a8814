using Xunit;
using static Tests.HostRun;

namespace Tests
{
    /// <summary>Play with motion sensors, the audio and the loading overlay.</summary>
    public class RaceStartTests
    {
        [Fact]
        public void SensorsOfferTheControlsPopupAndSwipeStartsTheTrialRaceAndIsSaved()
        {
            string dir = NewDir();
            string first = Run(dir, "sensors on", ToMenu, "tap PlayButton", "show", "tap ControlsCancelButton", "show",
                "tap PlayButton", "back", "show", "tap PlayButton", "tap PopupSwipeButton", "wait 2", "back");
            string second = Run(dir, "sensors on", "wait 2", "tap OptionsButton", "tap ControlsTabButton", "show");

            Assert.DoesNotContain("Exception", first);
            Assert.EndsWith("> back\nApplication.Quit\nHost: quit\n", first);
            Assert.NotNull(Line(Screen(first, 1), "PopupSwipeButton"));
            Assert.Null(Line(Screen(first, 2), "ControlsPopup"));
            Assert.Null(Line(Screen(first, 3), "ControlsPopup"));
            Assert.Null(Line(Screen(first, 3), "CarSelectPane"));
            Assert.Contains("Level loaded: MonzaTrack", After(first, "tap PopupSwipeButton"));
            Clean(second);
            Assert.Contains("SteeringUnderlay at=(-150,", Screen(second, 1));
        }

        [Fact]
        public void ButtonsSoundAndTheMusicFadesOutWhenARaceStarts()
        {
            string output = Run(NewDir(), ToMenu, "tap PlayButton", "tap CarRightButton", "tap SelectButton",
                "tap RaceButton", "show", "wait 0.4", "show");

            Clean(output);
            Assert.Contains("Level loaded: Main\nAnalytics screen: Menu\nAudio Music: play (volume 0.75)\n", output);
            Assert.Contains("Audio ButtonSound: play", After(output, "tap PlayButton"));
            Assert.Contains("> tap CarRightButton\nAudio MagicSound: play", output);
            string fading = Line(Screen(output, 1), "Music");
            Assert.EndsWith("playing", fading);
            Assert.DoesNotContain("volume=0.75", fading);
            Assert.Equal("Music at=(0,0) volume=0", Line(Screen(output, 2), "Music"));
            Assert.Contains("Audio Music: stop", After(output, "wait 0.4"));
        }

        [Fact]
        public void OverlayFadesToBlackThenWhiteThenTheTrackLoads()
        {
            string output = Run(NewDir(), ToMenu, "tap PlayButton", "tap SelectButton", "tap TrackButton2",
                "tap RaceButton", "show", "wait 0.3", "show", "wait 0.3", "show", "wait 2");

            Clean(output);
            Assert.Contains("color=(0,0,0,0.", Line(Screen(output, 1), "LoadingOverlay"));
            Assert.Matches(@"color=\((0\.\d+),\1,\1,1\)", Line(Screen(output, 2), "LoadingOverlay"));
            string white = Screen(output, 3);
            Assert.Equal("LoadingOverlay at=(0,0) material=LoadingOverlayMat (Instance)", Line(white, "LoadingOverlay"));
            Assert.NotNull(Line(white, "LoadingHint"));
            Assert.DoesNotContain("Level loaded", white);
            Assert.Contains("Level loaded: Canyon Track (empty level)", After(output, "wait 2"));
        }
    }
}
