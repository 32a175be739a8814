/*
 * Gives the base rater lazily read session counters, a check that a rater window exists, and an
 * action that opens it; opening sets raterIsOpened, which EscapeButtonListener reads to send
 * Escape to the rater.
 */
using UnityEngine;

namespace MIVEFEN.Rater.Standard
{
    public class StandardRater : StandardRaterBase<StandardRater>
    {
        public static bool raterIsOpened = false;

        public override void Init()
        {
            // Lambdas are passed so SessionInfo is read each time they run, not once here.
            Init(
                () => SessionInfo.Session,
                () => SessionInfo.GameCounter,
                () => SessionInfo.GameBalance,
                () => SessionInfo.WonInARow,
                CanShowRaterWindow,
                () => { ShowRaterWindow(); });
            SetAnalyticsAction(ReportToAnalytics);
        }

        private bool CanShowRaterWindow()
        {
            return GameRater.Instance != null && GameRater.Instance.raterWindow;
        }

        [ContextMenu("test")]
        private void ShowRaterWindow()
        {
            if (GameRater.Instance != null)
            {
                raterIsOpened = true;
                GameRater.Instance.raterWindow.SetActive(true);
            }
        }

        private void ReportToAnalytics(string category, string action)
        {
        }

    }
}
