/*
 * Loads scenes from a persistent coroutine host, optionally pausing first for an interstitial ad.
 * LoadAdAndWait asks ShowAd whether an ad went up and, if so, waits for the ad manager's close
 * event. It then starts the scene load, polls until the load ends and runs the caller's callback.
 * WonGame and LostGame record the result in SessionInfo before taking the same path.
 */
using System.Collections;
using MIVEFEN.Ads;
using MIVEFEN.Rater.Standard;
using UnityEngine;

namespace MIVEFEN.Utils
{
    public class GameStarterAndEnder : MonoBehaviour
    {
        public GameObject background;
        
        /// <summary>
        /// Holds the coroutine from the latest load request; a new request overwrites it without
        /// stopping the earlier one.
        /// </summary>
        public Coroutine loadingCoroutine;

        public bool adWasClosed = false;

        #region Singleton
        
        private static GameStarterAndEnder _instance;

        public static bool backgroundIsOn = false;
		
        private static object _lock = new object();

        private static bool applicationIsQuitting = false;

        public static GameStarterAndEnder Instance
        {
            get
            {
                if (applicationIsQuitting)
                {
                    return null;
                }

                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = (GameStarterAndEnder)FindObjectOfType(typeof(GameStarterAndEnder));

                        if (FindObjectsOfType(typeof(GameStarterAndEnder)).Length > 1)
                        {
                            return _instance;
                        }

                        if (_instance == null)
                        {
                            GameObject singleton = new GameObject();
                            _instance = singleton.AddComponent<GameStarterAndEnder>();
                            singleton.name = "(singleton)" + typeof(GameStarterAndEnder).ToString();
                            DontDestroyOnLoad(singleton);
                        }
                    }

                    return _instance;
                }
            }
        }
		#endregion Singleton

        public static AsyncOperation CurrentLoadingLevel
        {
            get
            {
                return currentLoadingLevel;
            }
        }

        public void WonGame(ElevelName levelToLoad, System.Action actionOnLoad, bool loadBanner = false)
        {
            SessionInfo.AddGameBalance(SessionInfo.EGameplayResult.won);			
			loadingCoroutine = StartCoroutine(LoadAdAndWait(levelToLoad,actionOnLoad, true, loadBanner));
		}

        public void LostGame(ElevelName levelToLoad, System.Action actionOnLoad, bool loadBanner = false)
        {
            SessionInfo.AddGameBalance(SessionInfo.EGameplayResult.lost);			
			loadingCoroutine = StartCoroutine(LoadAdAndWait(levelToLoad,actionOnLoad, true, loadBanner));
        }

        public void LoadLevel(ElevelName levelToLoad, System.Action onLoadAction = null, bool withAd = true, bool loadBanner = false)
        {
            loadingCoroutine = StartCoroutine(LoadAdAndWait(levelToLoad, onLoadAction, withAd, loadBanner));
        }

		private IEnumerator LoadAdAndWait(ElevelName levelToLoad, System.Action onLoadAction, bool withAd = true, bool loadBanner = false)
		{
		    // Only a shown interstitial causes a wait. When the rater prompt is shown instead,
		    // ShowAd returns false and the scene loads straight away.
		    if (withAd)
		        if (ShowAd())
				    yield return StartCoroutine(WaitForAdToClose());
		    
			// The scene is named by the enum member's name, so ElevelName members must match scene
			// names.
			Application.LoadLevel(levelToLoad.ToString());

			while (Application.isLoadingLevel)
			    yield return null;

			if (onLoadAction != null)
				onLoadAction();
		}

		private IEnumerator WaitForAdToClose()
		{
			// Removing before adding keeps one subscription, and resetting the flag means a close
			// from an earlier ad is not counted. The wait has no timeout.
			AdManager.InterstitialClosedEvent -= OnAdCloseEvent;	
			AdManager.InterstitialClosedEvent += OnAdCloseEvent;	
			adWasClosed = false;
			while (!adWasClosed)
			{
				yield return null;
			}
		}

		private void OnAdCloseEvent()
		{
			// Detaches itself so each subscription handles exactly one close.
			AdManager.InterstitialClosedEvent -= OnAdCloseEvent;
			adWasClosed = true;
		}

        static AsyncOperation currentLoadingLevel = null;

	    /// <summary>
	    /// Checks run in order. A pending "show_apprater_1" prompt wins and returns false; then the
	    /// editor and premium players get no ad. Otherwise the result is whether AdManager actually
	    /// showed an ad.
	    /// </summary>
	    private bool ShowAd()
	    {
            if (StandardRater.Instance.CanShow("show_apprater_1"))
            {
	            StandardRater.Instance.Show("show_apprater_1");
	            return false;	                
	        }

            if (Application.isEditor)
                return false;
            
            if (!PlayerData.premiumVersion)
	        {
	            if (AdManager.Instance.TryShowInGame())
                    return true;
                return false;   
	        }

	        return false;
	    }
    }
}
