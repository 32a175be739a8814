/*
 * Bridges the Prime31 GPGManager static events to static events of its own, so other code can
 * subscribe without holding an instance. One persistent GameObject carries the component: the
 * Instance getter finds an existing one or creates it, and its OnEnable and OnDisable attach and
 * detach the plugin handlers. Only authentication results and the current player's leaderboard
 * score are passed on; the other handlers log their data or do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

namespace MIVEFEN.GPS
{
	public class GPGSEventListenerImpl : MonoBehaviour
	{
		private static GPGSEventListenerImpl _instance;
	    /// <summary>
	    /// These events are static, so handlers can be attached before the listener object exists.
	    /// </summary>
	    public static event Action<GPGScore> onGetScoreSuccessEvent;
	    public static event Action<string> onGetScoreFailedEvent;
	    public static event Action<string> onAuthenticateFailedEvent;
	    public static event Action<string> onAuthenticateSuccessEvent;
	    
	                                   
		/* singleton establish
		* --------------------------------------------------*/
		private static object _lock = new object();
		/// <summary>
		/// Set by OnDestroy of any instance and never reset; after that Instance returns null, so
		/// no new object is made while the application shuts down.
		/// </summary>
		private static bool applicationIsQuitting = false;

		public static GPGSEventListenerImpl Instance
		{
		     get
		     {
		         if (applicationIsQuitting) {
		             return null;
		         }

		         lock(_lock)
		         {
		             if (_instance == null)
		             {
		                 _instance = (GPGSEventListenerImpl) FindObjectOfType(typeof(GPGSEventListenerImpl));

		                 // When several instances exist, the first one found is returned and no
		                 // new one is created.
		                 if (FindObjectsOfType(typeof(GPGSEventListenerImpl)).Length > 1)
		                 {
		                     return _instance;
		                 }

		                 if (_instance == null)
		                 {
		                     GameObject singleton = new GameObject();
		                     _instance = singleton.AddComponent<GPGSEventListenerImpl>();
		                     singleton.name = "EventListener";

		                     // Keeps the listener, and with it the plugin subscriptions, alive
		                     // across scene loads.
		                     DontDestroyOnLoad(singleton);
		                 }
		             }

		             return _instance;
		         }
		     }
		}
		/* singleton establish
		* --------------------------------------------------*/

		void OnEnable()
		{
		    // AddComponent runs OnEnable at once, so forwarding is active as soon as Instance has
		    // created the object.
		    GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		    GPGManager.authenticationFailedEvent += authenticationFailedEvent;
		    GPGManager.loadPlayerCompletedEvent += loadPlayerCompletedEvent;
		    GPGManager.userSignedOutEvent += userSignedOutEvent;
		    GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
		    GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
		    GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
		    GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
		    GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent += loadCurrentPlayerLeaderboardScoreSucceededEvent;
		    GPGManager.loadCurrentPlayerLeaderboardScoreFailedEvent += loadCurrentPlayerLeaderboardScoreFailedEvent;
		}


		void OnDisable()
		{
		    // Remove all event handlers
		    GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		    GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		    GPGManager.loadPlayerCompletedEvent -= loadPlayerCompletedEvent;
		    GPGManager.userSignedOutEvent -= userSignedOutEvent;
		    GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
		    GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
		    GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
		    GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
		    GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= loadCurrentPlayerLeaderboardScoreSucceededEvent;
		    GPGManager.loadCurrentPlayerLeaderboardScoreFailedEvent -= loadCurrentPlayerLeaderboardScoreFailedEvent;
		}

		/// <summary>
		/// Has no body; calling it only causes the Instance getter to run.
		/// </summary>
		public void Init()
		{
		
		}

		void OnDestroy()
		{
			applicationIsQuitting = true;
		}

		void authenticationSucceededEvent(string param)
		{
			// A static event with no subscribers is null, hence the check before each raise.
			if (onAuthenticateSuccessEvent != null)
				onAuthenticateSuccessEvent (param);
		}


		void authenticationFailedEvent(string error)
		{
			if (onAuthenticateFailedEvent != null)
				onAuthenticateFailedEvent (error);
		}


		void loadPlayerCompletedEvent(GPGPlayerInfo playerInfo, string error)
		{
			if (playerInfo != null)
			{
				Prime31.Utils.logObject(playerInfo);
			}
			else
			{
			}
		}


		void userSignedOutEvent()
		{
		}


		void submitScoreFailedEvent(string leaderboardId, string error)
		{
		}


		void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport)
		{
			Prime31.Utils.logObject(scoreReport);
		}


		void loadScoresFailedEvent(string leaderboardId, string error)
		{
		}


		void loadScoresSucceededEvent(List<GPGScore> scores)
		{
			Prime31.Utils.logObject(scores);
		}


		void loadCurrentPlayerLeaderboardScoreSucceededEvent(GPGScore score)
		{
			if (onGetScoreSuccessEvent != null)
				onGetScoreSuccessEvent (score);
		}


		/// <summary>
		/// Only the error text is forwarded; the leaderboard id is dropped.
		/// </summary>
		void loadCurrentPlayerLeaderboardScoreFailedEvent(string leaderboardId, string error)
		{
			if (onGetScoreFailedEvent != null)
				onGetScoreFailedEvent (error);
		}
	}
}
