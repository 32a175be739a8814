using MIVEFEN.Rater.Standard;
using MIVEFEN.Utils;
using UnityEngine;
using Xunit;
using static MIVEFEN.Rater.Standard.SessionInfo.EGameplayResult;

namespace Tests
{
    /// <summary>The rater, the race end and the game counter.</summary>
    public class RaterTests : EngineTest
    {
        [Fact]
        public void GameCounterIsKeptOnTheNextLaunch()
        {
            Sessions(1, won, won, lost);
            NextLaunch();
            SessionInfo.AddSession();
            Assert.Equal(3, SessionInfo.GameCounter);
        }

        [Fact]
        public void RaterIsOfferedOnceToAReturningWinningPlayer()
        {
            Start.Program.RegisterScenes();
            StandardRater rater = StandardRater.Instance;
            Sessions(2, won, won, won);
            Assert.False(rater.CanShow("k"));
            rater.Init();
            Assert.True(rater.CanShow("k"));

            Sessions(1, won, won, won);
            Assert.False(rater.CanShow("k"));
            Sessions(2, won, won, lost);
            Assert.False(rater.CanShow("k"));
            Sessions(2, lost, lost, won);
            Assert.True(rater.CanShow("k"));

            rater.Show("k");
            Assert.True(GameRater.Instance.raterWindow.activeSelf);
            Assert.False(rater.CanShow("k"));
        }

        /// <summary>A new rater, as in the next run.</summary>
        private static void NextRun()
        {
            Object.Destroy(StandardRater.Instance.gameObject);
            Host.Frame();
            StandardRater.Instance.Init();
            Sessions(2, won, won, won);
        }

        private static void Open()
        {
            NextRun();
            StandardRater.Instance.Show("k");
            Host.Frame();
            Assert.True(StandardRater.raterIsOpened);
        }

        private static void AssertClosed()
        {
            Assert.Null(Find("RaterWindow"));
            Assert.Null(Find("InputBlocker"));
            Assert.False(StandardRater.raterIsOpened);
        }

        [Fact]
        public void RaterWindowNoClosesLowAndHighThankAndRememberBackCloses()
        {
            StartGame();
            Open();
            Tap("RateNoButton");
            AssertClosed();

            Open();
            Tap("RateLowButton");
            Assert.NotNull(Find("ThanksPanel"));
            Assert.Null(Find("RatePanel"));
            Tap("ThanksCloseButton");
            AssertClosed();
            NextRun();
            Assert.False(StandardRater.Instance.CanShow("k"));

            PlayerPrefs.SetInt("RaterRated", 0);
            Open();
            Tap("RateHighButton");
            Assert.Contains("OpenURL: market://details?id=", Output);
            NextRun();
            Assert.False(StandardRater.Instance.CanShow("k"));

            PlayerPrefs.SetInt("RaterRated", 0);
            Open();
            Host.PressBack();
            Host.Frame();
            AssertClosed();
            Assert.Null(Find("ExitOverlay"));
            NoErrors();
        }

        [Fact]
        public void RaceEndCountsTheGameWaitsForTheAdThenLoadsAndRunsTheAction()
        {
            StartGame();
            Sessions(1);
            int runs = 0;
            GameStarterAndEnder.Instance.WonGame(ElevelName.Main, () => runs++);
            Host.Run(0.5f);
            Assert.Equal(0, runs);
            Host.Run(1f);
            Assert.Equal(1, runs);

            GameStarterAndEnder.Instance.LostGame(ElevelName.Main, () => runs++);
            Assert.Equal(0, SessionInfo.GameBalance);
            Assert.Equal(0, SessionInfo.WonInARow);
            Host.Run(1.5f);
            Assert.Equal(2, runs);

            Sessions(2, won, won);
            string printed = Printed(() =>
            {
                GameStarterAndEnder.Instance.WonGame(ElevelName.Main, () => runs++);
                Host.Run(0.2f);
            });
            Assert.Equal(3, runs);
            Assert.DoesNotContain("Ad:", printed);
            Assert.NotNull(Find("RatePanel"));

            Host.Online = false;
            GameStarterAndEnder.Instance.LoadLevel(ElevelName.Main, () => runs++);
            Host.Run(0.2f);
            Assert.Equal(4, runs);
            NoErrors();
        }
    }
}
