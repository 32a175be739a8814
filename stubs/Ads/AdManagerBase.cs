// Stand-in for the ad service plug-in's manager base (ad service): the singleton that survives level loads.
using UnityEngine;

namespace MIVEFEN.Ads
{
    public class AdManagerBase<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        /// <summary>
        /// The live manager: found in the level, or made on a new object kept through level loads.
        /// </summary>
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType(typeof(T)) as T;
                    if (instance == null)
                    {
                        GameObject singleton = new GameObject("(singleton) " + typeof(T));
                        instance = singleton.AddComponent<T>();
                        DontDestroyOnLoad(singleton);
                    }
                }
                return instance;
            }
        }
    }
}
