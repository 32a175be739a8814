using UnityEngine;

namespace MIVEFEN.Rater.Standard
{
    /// <summary>
    /// Static player statistics saved as one pipe-separated string under the "SessionInfos"
    /// PlayerPrefs key. Fields start at -1 so the getters know they must load first.
    /// </summary>
    public static class SessionInfo
    {
        public enum EGameplayResult { won, lost }

        private static bool lastGameWasWon;

        #region getters
        /// <summary>
        /// A negative value means nothing has been loaded yet, and the getter then calls LoadData.
        /// </summary>
        private static int session = -1;
        /// <summary>
        /// indicates how many time this user returned to play the game
        /// </summary>
        public static int Session
        {
            get
            {
                if (session < 0)
                    LoadData();
                return session;
            }
        }


        private static int gameCounter = -1;
        /// <summary>
        /// indicates how many times this user played since he first sarted the game,It's never resets
        /// </summary>
        public static int GameCounter
        {
            get
            {
                if (gameCounter < 0)
                    LoadData();
                return gameCounter;
            }
        }

        private static int gameBalance = -1;
        /// <summary>
        /// indicates wheather the user is a 'winner' or 'looser'.Citing the well known rule that 'The first impression is the most important'
        /// we assume that if the user's first game is winning,then most likely he will be a good player and will enjoy the game
        /// </summary>
        public static int GameBalance
        {
            get
            {
                if (gameBalance < 0)
                    LoadData();
                return gameBalance;
            }
        }

        private static int wonInARow = -1;
        /// <summary>
        /// Indicates the number of times the user won in a row(if he lost-it refreshes to zero
        /// </summary>
        public static int WonInARow
        {
            get
            {
                if (wonInARow < 0)
                    LoadData();
                return wonInARow;
            }
        }
        private static int bestScore = -1;
        /// <summary>
        /// Games score in time mode
        /// </summary>
        public static int BestScore
        {
            get
            {
                if (bestScore < 0)
                    LoadData();
                return bestScore;
            }
        }
        #endregion


        public static void AddSession()
        {
            if (session <= 0)
                LoadData();

            session++;
            Save();
        }
        public static void AddGameCounter()
        {
            gameCounter++;
            Save();
        }
        /// <summary>
        /// Each result also counts one game. A loss resets the win streak and lowers the balance by
        /// one, floored at zero. For example, a balance of 1 followed by two losses gives 0, then
        /// 0.
        /// </summary>
        public static void AddGameBalance(EGameplayResult gameplayResult)
        {
            AddGameCounter();

            if (gameplayResult == EGameplayResult.won)
            {
                wonInARow++;
                gameBalance++;
                lastGameWasWon = true;
            }
            else if (gameplayResult == EGameplayResult.lost)
            {
                wonInARow = 0;//reset,he must win to rate the game
                lastGameWasWon = false;
                gameBalance--;
                if (gameBalance < 0)
                    gameBalance = 0;
            }
            Save();
        }

        /// <summary>
        /// Every change is written and flushed straight away, so a crash loses no more than the
        /// current game.
        /// </summary>
        private static void Save()
        {
            string infos = InfosToString();
            PlayerPrefs.SetString("SessionInfos", infos);

            PlayerPrefs.Save();
        }

        /// <summary>
        /// Field order is session|balance|streak|counter, e.g. "3|2|1|7". LoadData reads the parts
        /// by position, so keep both in step.
        /// </summary>
        public static string InfosToString()
        {
            return string.Format("{0}|{1}|{2}|{3}", session, gameBalance, wonInARow, gameCounter);
        }

        private static void LoadData()
        {
            if (!PlayerPrefs.HasKey("SessionInfos"))
            {
                ResetData();
                return;
            }

            string saveInfos = PlayerPrefs.GetString("SessionInfos");
            if (string.IsNullOrEmpty(saveInfos))
            {
                ResetData();
                return;
            }
            string[] saveDataList = saveInfos.Split('|');

            // Any count other than exactly four fields resets all stats to zero.
            if (saveDataList == null || saveDataList.Length != 4)
            {
                ResetData();
                return;
            }
            
            // A field that fails to parse falls back to 0 by itself, without touching the others.
            if (!int.TryParse(saveDataList[0], out session))
                session = 0;

            if (!int.TryParse(saveDataList[1], out gameBalance))
                gameBalance = 0;

            if (!int.TryParse(saveDataList[2], out wonInARow))
                wonInARow = 0;

            if (!int.TryParse(saveDataList[3], out gameCounter))
                gameCounter = 0;

            // Best score comes from its own "totalBestScore" key, not from the pipe string.
            if (PlayerPrefs.HasKey("totalBestScore"))
                bestScore = PlayerPrefs.GetInt("totalBestScore", 0);
            else
                bestScore = 0;

            if (gameCounter < 0)
                gameCounter = 0;
        }
        /// <summary>
        /// Zero defaults used when nothing valid is stored. Nothing is written until the next Save.
        /// </summary>
        private static void ResetData()
        {
            session = 0;
            gameCounter = 0;
            gameBalance = 0;
            wonInARow = 0;
            lastGameWasWon = false;
            bestScore = 0;
        }
    }
}
