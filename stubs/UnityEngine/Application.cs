// Stand-in for the Unity engine (UnityEngine): the application, as an Android build on a device.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;

        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        /// <summary>
        /// The host switches the network; the device is online at start.
        /// </summary>
        public static NetworkReachability internetReachability
        {
            get { return Host.Online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>
        /// True while a level load is pending.
        /// </summary>
        public static bool isLoadingLevel
        {
            get { return Engine.pendingLevel != null || Engine.pendingAsync != null; }
        }

        /// <summary>
        /// Loads at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        /// <summary>
        /// Progress rises over a few frames; the level loads once allowSceneActivation is true.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation(name);
            Engine.pendingAsync = op;
            return op;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }
}
