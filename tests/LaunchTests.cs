/*
 * Each test runs the start program in a fresh folder and checks the first launch: nothing loads
 * until the privacy notice is accepted, then the loader's interstitial ad plays before the main
 * level. The tests also cover offline loading, the bundled notice and that closing it is
 * remembered on the next start. They also check the four weekly notifications, read from the
 * printed log.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    /// <summary>Launch, the privacy notice and the notifications.</summary>
    public class LaunchTests
    {
        [Fact]
        public void FirstStartWaitsForTheNoticeThenShowsTheMenuWithBackRegistered()
        {
            // Screen 1 comes before acceptance, screen 2 is the menu, and screen 3 follows Back.
            string output = Run(NewDir(), "wait 2", "show", ToMenu, "show", "back", "show");

            Clean(output);
            string before = Screen(output, 1);
            Assert.DoesNotContain("Level loaded: Main", output.Substring(0, output.IndexOf("> tap AcceptButton")));
            Assert.NotNull(Line(before, "PrivacyPolicy"));
            Assert.Contains("Billing: restored 0 purchases", output);
            string loading = After(output, "wait 3");
            // The order is checked on the text after the "wait 3" echo: ad shown, then ad closed,
            // then Main loaded.
            Assert.True(loading.IndexOf("Ad: interstitial shown") < loading.IndexOf("Ad: interstitial closed"));
            Assert.True(loading.IndexOf("Ad: interstitial closed") < loading.IndexOf("Level loaded: Main"));
            string menu = Screen(output, 2);
            Assert.Null(Line(menu, "Loader"));
            Assert.EndsWith("playing", Line(menu, "Music"));
            // The doubled backslash matches a newline printed as backslash-n in the shown text.
            Assert.Contains("text=\"1 training\\nrace left!\"", Line(menu, "TrainingRaceCount"));
            Assert.NotNull(Line(menu, "(singleton) MIVEFEN.Rater.Standard.StandardRater"));
            Assert.NotNull(Line(Screen(output, 3), "ExitOverlay"));
        }

        [Fact]
        public void OfflineLoadingStillFinishesSoBackOpensTheExitOverlay()
        {
            // The net goes off before the notice is accepted. Main still loads without an ad, and
            // Back opens the exit overlay rather than quitting.
            string output = Run(NewDir(), "net off", "tap AcceptButton", "wait 1", "back", "show");

            Clean(output);
            Assert.Contains("Level loaded: Main", output);
            Assert.DoesNotContain("Ad: interstitial shown", output);
            Assert.DoesNotContain("Application.Quit", output);
            Assert.NotNull(Line(Screen(output, 1), "ExitOverlay"));
        }

        [Fact]
        public void StartShowsTheBundledNoticeOfflineAndClosingIsRemembered()
        {
            string dir = NewDir();
            string first = Run(dir, "tap StartButton", "show", "back", "wait 3", "show");
            // In the same folder the notice is not shown again.
            string second = Run(dir, "show", "wait 3");

            Clean(first);
            string notice = Screen(first, 1);
            Assert.Contains("text=\"No internet connection.\"", Line(notice, "ErrorText"));
            Assert.Null(Line(notice, "StartButton"));
            string bundled = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "PrivacyPolicy.txt"));
            // The bundled file separates paragraphs with blank lines in CRLF form. The first one
            // must appear verbatim at (0,20), out of four paragraph clones in all.
            string paragraph = bundled.Split("\r\n\r\n")[0];
            Assert.Contains("Paragraph(Clone) at=(0,20) text=\"" + paragraph + "\"", notice);
            Assert.Equal(4, Count(notice, "Paragraph(Clone)"));
            Assert.Null(Line(Screen(first, 2), "PrivacyPolicy"));
            Assert.Contains("Level loaded: Main", first);

            Clean(second);
            Assert.Null(Line(Screen(second, 1), "PrivacyPolicy"));
            Assert.Contains("Level loaded: Main", second);
        }

        [Fact]
        public void FourWeeklyRemindersAreSetAt17AtLeastFourHoursAhead()
        {
            DateTime before = DateTime.Now;
            // With no commands, input closes at once, yet the reminders are still printed.
            string output = Run(NewDir());
            DateTime after = DateTime.Now;

            Clean(output);
            string[] lines = output.Split('\n').Where(l => l.StartsWith("Notification ")).ToArray();
            string[] days = { "Fri", "Sat", "Sun", "Wed" };
            Assert.Equal(4, lines.Length);
            for (int i = 0; i < 4; i++)
            {
                Assert.StartsWith("Notification " + i + " at ", lines[i]);
                // Twenty characters cover "yyyy-MM-dd HH:mm ddd": 10 + 1 + 5 + 1 + 3.
                string when = lines[i].Substring(("Notification " + i + " at ").Length, 20);
                Assert.EndsWith(" 17:00 " + days[i], when);
                DateTime time = DateTime.ParseExact(when.Substring(0, 16), "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                // Each reminder falls at least four hours after the run began and within a week
                // plus four hours of its end.
                Assert.InRange(time, before.AddHours(4), after.AddDays(7).AddHours(4));
            }
        }
    }
}
