// Stand-in for the Unity engine (UnityEngine): the members only the host program (start/) and the
// tests use, to play the engine's part: levels, prefabs, frames, touches, the Back key, network and
// sensors.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        private static bool online = true;

        /// <summary>
        /// The device's network; it is online at start.
        /// </summary>
        public static bool Online
        {
            get { return online; }
            set { online = value; }
        }

        /// <summary>
        /// Motion sensors (gyroscope and accelerometer); off at start.
        /// </summary>
        public static bool Sensors { get; set; }

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Roots
        {
            get { return Engine.objects.FindAll(go => go.transform.parent == null); }
        }

        public static void RegisterLevel(string name, Action build)
        {
            Engine.levels[name] = build;
        }

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            Engine.prefabs[path] = prefab;
        }

        /// <summary>
        /// Builds objects outside any level: they never wake, are not found and survive loads, so
        /// they serve as a prefab for Instantiate.
        /// </summary>
        public static GameObject Prefab(Func<GameObject> build)
        {
            // A prefab may hold another (a car in the car resources): the outer one goes on after it.
            bool outer = Engine.buildingPrefab;
            Engine.buildingPrefab = true;
            try
            {
                return build();
            }
            finally
            {
                Engine.buildingPrefab = outer;
            }
        }

        public static void LoadFirstLevel(string name)
        {
            Engine.LoadNow(name);
        }

        public static void Frame()
        {
            Engine.Frame();
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Engine.Frame();
            }
        }

        public static void PressBack()
        {
            Input.QueueBack();
        }

        public static void Touch(int fingerId, Vector2 screenPosition, TouchPhase phase)
        {
            Input.Queue(fingerId, screenPosition, phase);
        }

        /// <summary>
        /// For tests in one process: forgets every object (without messages), the levels, prefabs,
        /// input, time and saved data in memory.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in Engine.objects)
            {
                go.destroyed = true;
            }
            Engine.objects.Clear();
            Engine.coroutines.Clear();
            Engine.invokes.Clear();
            Engine.destroyQueue.Clear();
            Engine.levels.Clear();
            Engine.prefabs.Clear();
            Engine.pendingLevel = null;
            Engine.pendingAsync = null;
            Engine.frameCount = 0;
            Engine.now = 0;
            Input.Reset();
            QuitRequested = false;
            online = true;
            Sensors = false;
            PlayerPrefs.DeleteAll();
        }
    }
}
