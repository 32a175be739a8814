using System;
using UnityEngine;

namespace MIVEFEN.Rater.Standard
{
    /// <summary>
    /// Decides when to ask the player to rate the game. The window is offered at most once a run,
    /// to a returning, winning player who has played at least three games, and never again once
    /// the player answered Low or High.
    /// </summary>
    public class StandardRaterBase<T> : MonoBehaviour where T : StandardRaterBase<T>
    {
        private const string ratedKey = "RaterRated";
        private const string appId = "com.example.racing";
        private const string storeUrl = "market://details?id=" + appId;

        private static T _instance;

        /// <summary>
        /// The one rater: found in the level, or made on first use and kept through loads.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));

                    if (_instance == null)
                    {
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) " + typeof(T).ToString();
                        DontDestroyOnLoad(singleton);
                    }
                }

                return _instance;
            }
        }

        private bool initialized;
        private bool offered;

        private Func<int> session;
        private Func<int> gameCounter;
        private Func<int> gameBalance;
        private Func<int> wonInARow;
        private Func<bool> canShowWindow;
        private Action showWindow;
        private Action<string, string> analyticsAction;

        public virtual void Init()
        {
        }

        protected void Init(Func<int> session, Func<int> gameCounter, Func<int> gameBalance, Func<int> wonInARow,
            Func<bool> canShowWindow, Action showWindow)
        {
            this.session = session;
            this.gameCounter = gameCounter;
            this.gameBalance = gameBalance;
            this.wonInARow = wonInARow;
            this.canShowWindow = canShowWindow;
            this.showWindow = showWindow;
            initialized = true;
        }

        protected void SetAnalyticsAction(Action<string, string> action)
        {
            analyticsAction = action;
        }

        /// <summary>
        /// The key only names the offer for analytics; the rules are the same for every key.
        /// </summary>
        public bool CanShow(string key)
        {
            return initialized && !offered && PlayerPrefs.GetInt(ratedKey, 0) == 0
                && session() >= 2 && gameCounter() >= 3 && gameBalance() >= 1 && wonInARow() >= 1
                && canShowWindow();
        }

        public void Show(string key)
        {
            offered = true;
            showWindow();
            Report(key);
        }

        /// <summary>
        /// Saves nothing, so the player is asked again in a later run; it also runs when the window
        /// closes after Low or High, and must not undo them.
        /// </summary>
        public void NoAction()
        {
            Report("No");
        }

        public void LowAction()
        {
            SaveRated();
            Report("Low");
        }

        public void HighAction()
        {
            SaveRated();
            Report("High");
            Application.OpenURL(storeUrl);
        }

        private void SaveRated()
        {
            PlayerPrefs.SetInt(ratedKey, 1);
            PlayerPrefs.Save();
        }

        private void Report(string action)
        {
            if (analyticsAction != null)
                analyticsAction("Rater", action);
        }
    }
}
