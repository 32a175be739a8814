using MIVEFEN.Utils;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>A video after a race, a paid purchase and Restore, and Mute/Unmute.</summary>
    public class PurchaseTests : EngineTest
    {
        [Fact]
        public void AVideoAfterARaceUnlocksOnlyTheRequestedCar()
        {
            NextLaunch();
            StartGame();
            Tap("PlayButton");
            Tap("CarLeftButton");
            GameStarterAndEnder.Instance.WonGame(ElevelName.Main, null);
            Host.Run(3f);

            Tap("PlayButton");
            Tap("CarLeftButton");
            Tap("CarLeftButton");
            Tap("WatchButton");
            Host.Run(2f);

            Assert.Equal("1", SecurePrefs.GetString("AdditionalCar8"));
            Assert.NotEqual("1", SecurePrefs.GetString("AdditionalCar6"));
            NoErrors();
        }

        [Fact]
        public void PaidPurchaseUnlocksEverythingAndClosesTheStore()
        {
            PlayerData.Load();
            PlayerData.trainingRaces = 0;
            PlayerData.Save();
            StartGame();
            Assert.Contains("Ad banner: shown", Output);

            Tap("UnlockButton");
            Unibiller.CompletePurchaseForTest("unlockEverything");
            Host.Frame();

            Assert.True(PlayerData.premiumVersion);
            Assert.Null(Find("StorePage"));
            Assert.Null(Find("UnlockButton"));
            Assert.True(Output.LastIndexOf("Ad banner: hidden") > Output.LastIndexOf("Ad banner: shown"));
            Assert.False(InstantVideo.instance.canShow);

            Tap("PlayButton");
            Tap("CarLeftButton");
            Assert.Equal("Dragonfly", Find("CarName").GetComponent<TextMesh>().text);
            Assert.Null(Find("AdditionalCarLock"));

            PlayerData.premiumVersion = false;
            PlayerData.Load();
            Assert.True(PlayerData.premiumVersion);
            NoErrors();
        }

        [Fact]
        public void RestoreAsksBillingOnlineAndShowsTheNoNetPopupOffline()
        {
            StartGame();
            StoreManager.Restore();
            Assert.Contains("Billing: restored 0 purchases", Output);

            Host.Online = false;
            string printed = Printed(StoreManager.Restore);
            Assert.DoesNotContain("Billing:", printed);
            Assert.NotNull(Find("NoNetPopupGeneral"));
            NoErrors();
        }

        [Fact]
        public void MuteSilencesAndUnmuteRestoresTheListener()
        {
            StartGame();
            AudioListener.volume = 0.8f;
            AudioControl.instance.Mute();
            Assert.True(AudioListener.pause);
            Assert.Equal(0f, AudioListener.volume);

            AudioControl.instance.Unmute();
            Assert.False(AudioListener.pause);
            Assert.Equal(0.8f, AudioListener.volume);
        }
    }
}
