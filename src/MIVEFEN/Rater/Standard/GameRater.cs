/*
 * Lazy singleton that instantiates the "GameRater" prefab from Resources, keeps it across scene
 * loads and exposes its rater window object.
 */
using UnityEngine;

namespace MIVEFEN.Rater.Standard
{
    public class GameRater : MonoBehaviour
    {
        private static GameRater _instance;
		private static bool applicationIsQuitting = false;
		private static object _lock = new object();	
		public static GameRater Instance
		{
			get
			{
				if (applicationIsQuitting) {

					return null;
				}

				lock (_lock) 
				{
					if (_instance == null) 
					{
						_instance = (GameRater) FindObjectOfType (typeof(GameRater));

						// With more than one instance present, the first one found is returned and
						// no prefab is loaded.
						if (FindObjectsOfType (typeof(GameRater)).Length > 1) 
						{
							return _instance;
						}

						if (_instance == null) 
						{
                            var prefab = Instantiate(Resources.Load("GameRater")) as GameObject;
                            _instance = prefab.GetComponent<GameRater>();
							prefab.name = "(singleton) " + typeof(GameRater).ToString ();
							DontDestroyOnLoad (prefab);							
						} 
					}

					return _instance;
				}
			}
		}        
        
		/// <summary>
		/// Marks shutdown so Instance returns null instead of loading a new prefab.
		/// </summary>
		void OnDestroy()
		{
			applicationIsQuitting = true;
		}
        
        public GameObject raterWindow;
    }
}
