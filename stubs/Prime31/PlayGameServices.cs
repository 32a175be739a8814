// Stand-in for the Prime31 Play Games plug-in (sign-in service): a local player, kept scores and achievements.
// Sign-in answers on a later frame, as the service does: with no connection it fails, else it signs in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    /// <summary>
    /// Signs in a local player named after this machine's user and keeps that player's scores and
    /// achievements for this run.
    /// </summary>
    public static class PlayGameServices
    {
        private static GPGPlayerInfo player;
        private static bool debugLog;
        private static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>(StringComparer.Ordinal);
        private static readonly SortedSet<string> achievements = new SortedSet<string>(StringComparer.Ordinal);

        /// <summary>Starts sign-in; the answer comes on the next frame.</summary>
        public static void authenticate()
        {
            GameObject answer = new GameObject("PlayGamesSignIn");
            UnityEngine.Object.DontDestroyOnLoad(answer);
            answer.AddComponent<SignInAnswer>();
        }

        /// <summary>Answers one sign-in on its first frame, then goes.</summary>
        private class SignInAnswer : MonoBehaviour
        {
            private void Start()
            {
                Destroy(gameObject);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    Debug.Log("Play Games: sign-in failed, no connection");
                    GPGManager.RaiseAuthenticationFailed("no connection");
                    return;
                }
                player = new GPGPlayerInfo();
                player.name = Environment.UserName;
                Debug.Log("Play Games: signed in");
                GPGManager.RaiseAuthenticationSucceeded(player.name);
            }
        }

        public static bool isSignedIn()
        {
            return player != null;
        }

        public static void signOut()
        {
            player = null;
            GPGManager.RaiseUserSignedOut();
        }

        /// <summary>The signed-in player, or null when signed out.</summary>
        public static GPGPlayerInfo getLocalPlayerInfo()
        {
            return player;
        }

        public static void enableDebugLog(bool enable)
        {
            debugLog = enable;
        }

        /// <summary>
        /// Keeps the best score per leaderboard. The game's leaderboards rank times in
        /// milliseconds, so the smaller score is the better one.
        /// </summary>
        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            if (player == null)
            {
                GPGManager.RaiseSubmitScoreFailed(leaderboardId, "not signed in");
                return;
            }

            long best;
            bool newBest = !scores.TryGetValue(leaderboardId, out best) || score < best;
            if (newBest)
            {
                scores[leaderboardId] = score;
            }

            Dictionary<string, object> report = new Dictionary<string, object>();
            report["leaderboardId"] = leaderboardId;
            report["score"] = score;
            report["newBest"] = newBest;
            GPGManager.RaiseSubmitScoreSucceeded(leaderboardId, report);
        }

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
        {
            if (player != null)
            {
                achievements.Add(achievementId);
            }
        }

        public static void showLeaderboards()
        {
            Debug.Log("Leaderboards:");
            foreach (KeyValuePair<string, long> entry in scores)
            {
                Debug.Log("  " + entry.Key + ": " + entry.Value);
            }
            if (scores.Count == 0)
            {
                Debug.Log("  (none)");
            }
        }

        public static void showAchievements()
        {
            Debug.Log("Achievements:");
            foreach (string id in achievements)
            {
                Debug.Log("  " + id);
            }
            if (achievements.Count == 0)
            {
                Debug.Log("  (none)");
            }
        }
    }
}
