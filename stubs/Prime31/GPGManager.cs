// Stand-in for the Prime31 Play Games plug-in (sign-in service): the events PlayGameServices raises.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class GPGManager
    {
        public static event Action<string> authenticationSucceededEvent;
        public static event Action<string> authenticationFailedEvent;
        /// <summary>
        /// No method here raises this event or the four load-score events below, so their handlers
        /// never run in this stub, while the plug-in raises each one when its load finishes.
        /// </summary>
        public static event Action<GPGPlayerInfo, string> loadPlayerCompletedEvent;
        public static event Action userSignedOutEvent;
        public static event Action<string, string> submitScoreFailedEvent;
        public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
        public static event Action<string, string> loadScoresFailedEvent;
        public static event Action<List<GPGScore>> loadScoresSucceededEvent;
        public static event Action<string, string> loadCurrentPlayerLeaderboardScoreFailedEvent;
        public static event Action<GPGScore> loadCurrentPlayerLeaderboardScoreSucceededEvent;

        internal static void RaiseAuthenticationSucceeded(string playerName)
        {
            if (authenticationSucceededEvent != null)
            {
                authenticationSucceededEvent(playerName);
            }
        }

        internal static void RaiseAuthenticationFailed(string error)
        {
            if (authenticationFailedEvent != null)
            {
                authenticationFailedEvent(error);
            }
        }

        internal static void RaiseUserSignedOut()
        {
            if (userSignedOutEvent != null)
            {
                userSignedOutEvent();
            }
        }

        internal static void RaiseSubmitScoreFailed(string leaderboardId, string error)
        {
            if (submitScoreFailedEvent != null)
            {
                submitScoreFailedEvent(leaderboardId, error);
            }
        }

        internal static void RaiseSubmitScoreSucceeded(string leaderboardId, Dictionary<string, object> report)
        {
            if (submitScoreSucceededEvent != null)
            {
                submitScoreSucceededEvent(leaderboardId, report);
            }
        }
    }
}
