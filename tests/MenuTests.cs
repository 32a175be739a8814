using Xunit;
using static Tests.HostRun;

namespace Tests
{
    /// <summary>
    /// The menu and Back (a covered button takes no tap), ranking and achievements, the instant
    /// video panel, analytics and the effects.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void BackClosesCreditsThenOptionsElseTogglesTheExitOverlay()
        {
            string output = Run(NewDir(), ToMenu,
                "tap CreditsButton", "show", "back", "show",
                "tap OptionsButton", "tap PlayButton", "show", "back", "show",
                "back", "tap CancelExitButton", "show", "back", "back", "show",
                "back", "tap ConfirmExitButton", "show");

            Assert.NotNull(Line(Screen(output, 1), "CreditsPage"));
            Assert.Null(Line(Screen(output, 2), "CreditsPage"));
            Assert.Null(Line(Screen(output, 2), "ExitOverlay"));
            string options = Screen(output, 3);
            Assert.NotNull(Line(options, "OptionsPage"));
            Assert.Null(Line(options, "CarSelectPane"));
            Assert.Null(Line(Screen(output, 4), "OptionsPage"));
            Assert.Null(Line(Screen(output, 4), "ExitOverlay"));
            Assert.Null(Line(Screen(output, 5), "ExitOverlay"));
            Assert.Null(Line(Screen(output, 6), "ExitOverlay"));
            Assert.Equal(6, Count(output, "> show\n"));
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("> tap ConfirmExitButton\nApplication.Quit\n", output);
            Assert.EndsWith("Host: quit\n", output);
        }

        [Fact]
        public void SignedInAtStartRankingAndAchievementsShowTheirLists()
        {
            string output = Run(NewDir(), ToMenu, "tap RankingButton", "tap AchievementsButton");

            Clean(output);
            Assert.Contains("> tap RankingButton\nLeaderboards:\n", output);
            Assert.Contains("Achievements:\n", After(output, "tap AchievementsButton"));
        }

        [Fact]
        public void StartedOfflineRankingAndAchievementsSignInFirstThenShowTheirLists()
        {
            string ranking = Run(NewDir(), "net off", ToMenu, "net on", "tap RankingButton", "wait 1");
            string achievements = Run(NewDir(), "net off", ToMenu, "net on", "tap AchievementsButton", "wait 1");

            Clean(ranking);
            Assert.Contains("Play Games: sign-in failed", ranking.Substring(0, ranking.IndexOf("> net on")));
            Assert.Contains("Play Games: signed in\nLeaderboards:\n", After(ranking, "tap RankingButton"));
            Assert.Equal(1, Count(ranking, "Leaderboards:"));
            Assert.DoesNotContain("Achievements:", ranking);

            Clean(achievements);
            Assert.Contains("Play Games: signed in\nAchievements:\n", After(achievements, "tap AchievementsButton"));
            Assert.DoesNotContain("Leaderboards:", achievements);
        }

        [Fact]
        public void InstantVideoSlidesInOnTheMenuHidesElsewhereAndPlaysTheVideo()
        {
            string output = Run(NewDir(), ToMenu, "show", "tap PlayButton", "show", "tap CarBackButton", "wait 1.5", "show",
                "tap CreditsButton", "show", "tap CreditsBackButton", "tap PlayButton", "tap CarBackButton", "wait 1.5",
                "tap InstantVideoButton", "wait 2", "show");

            Clean(output);
            string hidden = "InstantVideo at=(-480,-460)";
            string shown = "InstantVideo at=(-480,-160)";
            Assert.Contains(hidden, Screen(output, 1));
            Assert.Contains(hidden, Screen(output, 2));
            Assert.Contains(shown, Screen(output, 3));
            Assert.Contains(hidden, Screen(output, 4));
            string video = After(output, "tap InstantVideoButton");
            Assert.Contains("Ad: rewarded video shown", video);
            Assert.Contains("Ad: rewarded video watched", video);
            Assert.Contains(hidden, Screen(output, 5));
        }

        [Fact]
        public void AnalyticsHitsEachScreenAndPingsEveryFiveSeconds()
        {
            string output = Run(NewDir(), ToMenu, "tap OptionsButton", "tap OptionsBackButton", "tap PlayButton",
                "tap SelectButton", "tap TrackBackButton", "wait 10");

            Clean(output);
            Assert.Contains("Analytics screen: Menu", output);
            Assert.Contains("> tap OptionsButton\nAnalytics event: Options/Options\n", output);
            Assert.Contains("> tap OptionsBackButton\nAnalytics event: Main/Main\n", output);
            Assert.Contains("> tap PlayButton\nAnalytics event: Car Select/Car Select\n", output);
            Assert.Contains("> tap SelectButton\nAnalytics event: Track Select/Track Select\n", output);
            Assert.Contains("> tap TrackBackButton\nAnalytics event: Car Select/Car Select\n", output);
            Assert.Equal(2, Count(output, "Analytics event: AutoPing/autoHit_5s\n"));
        }

        [Fact]
        public void EffectsGlowSpinRotateAndSetUpTheScreen()
        {
            string output = Run(NewDir(), "show", ToMenu, "show", "wait 0.5", "show",
                "tap UnlockButton", "show", "back", "tap PlayButton", "show", "wait 0.5", "show",
                "tap SelectButton", "tap RaceButton", "wait 0.6", "show", "show");

            Clean(output);
            Assert.Contains("scale=(0.2,1,1)", Line(Screen(output, 1), "LoadingBar"));
            string menu = Screen(output, 2);
            string later = Screen(output, 3);
            Assert.Contains("color=(1,1,1,", Line(menu, "PlayGlow"));
            Assert.NotEqual(Line(menu, "PlayGlow"), Line(later, "PlayGlow"));
            Assert.Null(Line(menu, "SpinnerOuter"));
            Assert.Null(Line(later, "SpinnerOuter"));
            Assert.Contains("eventMask=0", Line(menu, "MainCamera"));
            Assert.Equal("UIRoot at=(0,0)", Line(menu, "UIRoot"));
            Assert.Contains("text=\"1 training\\nrace left!\"", Line(menu, "TrainingRaceCount"));
            Assert.NotNull(Line(Screen(output, 4), "StoreUnlockButton"));
            Assert.Null(Line(Screen(output, 4), "RestoreButton"));
            Assert.Contains("rot=(0,", Line(Screen(output, 5), "CarSelectRotator"));
            Assert.NotEqual(Line(Screen(output, 5), "CarSelectRotator"), Line(Screen(output, 6), "CarSelectRotator"));
            Assert.NotNull(Line(Screen(output, 7), "SpinnerOuter"));
            Assert.NotEqual(Line(Screen(output, 7), "SpinnerOuter"), Line(Screen(output, 8), "SpinnerOuter"));
        }
    }
}
