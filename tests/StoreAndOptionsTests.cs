using Xunit;
using static Tests.HostRun;

namespace Tests
{
    /// <summary>The store (unpaid) and the options.</summary>
    public class StoreAndOptionsTests
    {
        [Fact]
        public void UnlockAsksBillingWhichDeclinesAndOfflineAsksForTheNet()
        {
            string declined = "Billing: purchase of unlockEverything failed: PaymentDeclined";
            string output = Run(NewDir(), ToMenu, "tap UnlockButton", "drag StoreUnlocker 200", "drag StoreUnlocker 280",
                "tap StoreUnlockButton", "show", "net off", "tap StoreUnlockButton", "show", "tap NoNetCloseButton",
                "back", "show");

            Clean(output);
            Assert.DoesNotContain("Billing: purchase", After(output, "drag StoreUnlocker 200").Split("> drag StoreUnlocker 280")[0]);
            Assert.Contains(declined, After(output, "drag StoreUnlocker 280"));
            Assert.Equal(2, Count(output, declined));
            string store = Screen(output, 1);
            Assert.NotNull(Line(store, "StorePage"));
            Assert.NotNull(Line(store, "UnlockButton"));
            Assert.NotNull(Line(Screen(output, 2), "NoNetPopupGeneral"));
            string menu = Screen(output, 3);
            Assert.Null(Line(menu, "StorePage"));
            Assert.NotNull(Line(menu, "UnlockButton"));
            Assert.Contains("> back\nAnalytics event: Main/Main\n", output);
        }

        [Fact]
        public void SlidersSetVolumesAndSteeringAndTheVolumesAreRememberedOnClose()
        {
            string dir = NewDir();
            string first = Run(dir, ToMenu, "tap OptionsButton", "show", "tap ControlsTabButton", "show",
                "tap OptionsTiltButton", "show", "tap SoundTabButton", "drag MusicSlider 0", "drag SoundSlider -400", "show",
                "tap OptionsBackButton");
            string second = Run(dir, "wait 2", "tap OptionsButton", "show");

            Clean(first);
            string sound = Screen(first, 1);
            Assert.Contains("volume=0.75", Line(sound, "Music"));
            Assert.Contains("MusicSlider at=(125,", sound);
            string controls = Screen(first, 2);
            Assert.Null(Line(controls, "SoundPage"));
            Assert.Contains("material=CheckboxOnMat", Line(controls, "ControlsTabCheckbox"));
            Assert.Contains("SteeringUnderlay at=(-150,", controls);
            Assert.Contains("SteeringUnderlay at=(150,", Screen(first, 3));
            string set = Screen(first, 4);
            Assert.Contains("volume=0.5", Line(set, "Music"));
            Assert.Contains("volume=0 ", Line(set, "ButtonSound") + " ");
            Assert.Contains("SoundSlider at=(-250,", set);

            Clean(second);
            string loaded = Screen(second, 1);
            Assert.Contains("volume=0.5", Line(loaded, "Music"));
            Assert.Contains("volume=0 ", Line(loaded, "ButtonSound") + " ");
            Assert.Contains("MusicSlider at=(0,", loaded);
        }
    }
}
