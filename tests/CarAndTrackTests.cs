/*
 * Each Run starts the game as its own process in a folder, types the commands and returns
 * everything it printed; Screen picks the output of the n-th "show" and Line picks one object's
 * line from it. A second Run in the same folder sees what the first one saved, which is how these
 * tests check that a chosen car, a chosen skin and an unlocked car persist. Every output goes
 * through Clean first, so a script exception or a run that stopped reading input fails the test
 * before the detailed checks.
 */
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    /// <summary>Car select, the additional cars and track select.</summary>
    public class CarAndTrackTests
    {
        [Fact]
        public void CarSelectWrapsLocksTheExtraCarsFollowsSkinsAndRemembersTheCar()
        {
            string dir = NewDir();
            // ToMenu is two commands joined by a newline, so WriteLine sends them as two input
            // lines. Screens 1 to 5 are the starting car, the car one left of it, the car after
            // two right taps, the same car with skin 2 chosen, and the menu after backing out.
            string first = Run(dir, ToMenu, "tap PlayButton", "show", "tap CarLeftButton", "tap SelectButton", "show",
                "tap CarRightButton", "tap CarRightButton", "tap SelectButton", "show", "tap TrackBackButton",
                "tap Skin2Button", "show", "tap CarBackButton", "show");
            // The same folder already holds the accepted notice, so this start only waits before
            // tapping Play.
            string second = Run(dir, "wait 2", "tap PlayButton", "show");

            Clean(first);
            string blaze = Screen(first, 1);
            Assert.Contains("text=\"Blaze\"", Line(blaze, "CarName"));
            // Line returns the whole trimmed line, so this pins the position, material and skin 0
            // texture together.
            Assert.Equal("BlazeModel at=(0,60) material=BlazeMat texture=Blaze_skin0", Line(blaze, "BlazeModel"));
            Assert.Null(Line(blaze, "AdditionalCarLock"));
            string locked = Screen(first, 2);
            Assert.Contains("text=\"Dragonfly\"", Line(locked, "CarName"));
            Assert.NotNull(Line(locked, "AdditionalCarLock"));
            // Select on a locked car leaves track select closed.
            Assert.Null(Line(locked, "TrackSelectPane"));
            Assert.NotNull(Line(Screen(first, 3), "TrackSelectPane"));
            string bullet = Screen(first, 4);
            Assert.Contains("text=\"Bullet\"", Line(bullet, "CarName"));
            // Only the current car's model is listed.
            Assert.Null(Line(bullet, "BlazeModel"));
            Assert.Contains("texture=Bullet_skin2", Line(bullet, "BulletModel"));
            Assert.Contains("material=SkinButtonSelectedMat", Line(bullet, "Skin2Button"));
            Assert.Contains("material=SkinButtonUnselectedMat", Line(bullet, "Skin0Button"));
            // Comparing whole lines only shows that some shown field of the bars differs between
            // the two cars.
            Assert.NotEqual(Line(blaze, "SpeedBar"), Line(bullet, "SpeedBar"));
            Assert.NotEqual(Line(blaze, "HandlingBar"), Line(bullet, "HandlingBar"));
            Assert.NotNull(Line(Screen(first, 5), "MainPane"));

            Clean(second);
            // The next start opens car select on the last car chosen, with its skin.
            Assert.Contains("text=\"Bullet\"", Line(Screen(second, 1), "CarName"));
            Assert.Contains("texture=Bullet_skin2", Line(Screen(second, 1), "BulletModel"));
        }

        [Fact]
        public void WatchingTheVideoUnlocksTheCarAndOfflineBuyAsksForTheNet()
        {
            string dir = NewDir();
            // The wait gives the rewarded video time to finish before the screen is printed.
            string online = Run(dir, ToMenu, "tap PlayButton", "tap CarLeftButton", "tap WatchButton", "wait 2", "show");
            string next = Run(dir, "wait 2", "tap PlayButton", "tap CarLeftButton", "show", "tap SelectButton", "show");
            string offline = Run(NewDir(), ToMenu, "net off", "tap PlayButton", "tap CarLeftButton", "show", "tap BuyButton",
                "show", "tap NoNetCloseButton", "show");

            Clean(online);
            // After returns the output from that command's echo onward, so the log line must come
            // after the tap.
            Assert.Contains("Ad: rewarded video watched", After(online, "tap WatchButton"));
            Assert.Contains("text=\"Dragonfly\"", Line(Screen(online, 1), "CarName"));
            Assert.Null(Line(Screen(online, 1), "AdditionalCarLock"));

            // Still unlocked on the next start.
            Clean(next);
            Assert.Contains("text=\"Dragonfly\"", Line(Screen(next, 1), "CarName"));
            Assert.Null(Line(Screen(next, 1), "AdditionalCarLock"));
            // The car unlocked in the earlier run now opens track select.
            Assert.NotNull(Line(Screen(next, 2), "TrackSelectPane"));

            Clean(offline);
            // With the net off, Buy replaces Watch, and closing the popup leaves the car locked.
            Assert.NotNull(Line(Screen(offline, 1), "BuyButton"));
            Assert.Null(Line(Screen(offline, 1), "WatchButton"));
            Assert.NotNull(Line(Screen(offline, 2), "NoNetPopupGeneral"));
            Assert.Null(Line(Screen(offline, 3), "NoNetPopupGeneral"));
            Assert.NotNull(Line(Screen(offline, 3), "AdditionalCarLock"));
        }

        [Fact]
        public void TrackSelectWrapsFollowsTheButtonsAndOfflineAsksBeforeTheRace()
        {
            // A fresh folder with the net off. The screens are the first track, one left of it,
            // track button 2, car select after backing out, the popup after Race, and track select
            // after Cancel.
            string output = Run(NewDir(), ToMenu, "net off", "tap PlayButton", "tap SelectButton", "show",
                "tap TrackLeftButton", "show", "tap TrackButton2", "show", "tap TrackBackButton", "show",
                "tap SelectButton", "tap RaceButton", "show", "tap NoNetCancelButton", "show",
                "tap RaceButton", "tap NoNetContinueButton", "wait 2");

            Clean(output);
            string monza = Screen(output, 1);
            Assert.Contains("text=\"Monza\"", Line(monza, "TrackName"));
            Assert.Contains("texture=MonzaOverview", Line(monza, "TrackOverview"));
            Assert.Contains("material=TrackButtonSelectedMat", Line(monza, "TrackButton0"));
            string desert = Screen(output, 2);
            Assert.Contains("text=\"Desert\"", Line(desert, "TrackName"));
            Assert.Contains("texture=DesertOverview", Line(desert, "TrackOverview"));
            // Left from the first track lands on button 6, so the list wraps to its last track.
            Assert.Contains("material=TrackButtonSelectedMat", Line(desert, "TrackButton6"));
            Assert.Contains("material=TrackButtonUnselectedMat", Line(desert, "TrackButton0"));
            Assert.Contains("text=\"Canyon\"", Line(Screen(output, 3), "TrackName"));
            Assert.NotNull(Line(Screen(output, 4), "CarSelectPane"));
            Assert.Null(Line(Screen(output, 4), "TrackSelectPane"));
            Assert.NotNull(Line(Screen(output, 5), "NoNetPopup"));
            Assert.Null(Line(Screen(output, 6), "NoNetPopup"));
            Assert.NotNull(Line(Screen(output, 6), "TrackSelectPane"));
            // The text before the Continue echo holds no load, so Cancel and the popup itself
            // never start the race.
            Assert.DoesNotContain("Level loaded: Canyon", output.Substring(0, output.IndexOf("> tap NoNetContinueButton")));
            Assert.Contains("Level loaded: Canyon Track (empty level)", After(output, "tap NoNetContinueButton"));
        }
    }
}
