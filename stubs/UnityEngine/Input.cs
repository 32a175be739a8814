// Stand-in for the Unity engine (UnityEngine): touch and key input, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    /// <summary>
    /// Unity's KeyCode has many more keys; these two keep Unity's numbers, so any other key cannot
    /// be asked for here.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        private static readonly List<Touch> queued = new List<Touch>();
        private static readonly List<Touch> touches = new List<Touch>();
        private static bool backQueued;
        private static bool backDown;
        private static Vector3 lastMousePosition;

        public static bool multiTouchEnabled = true;

        public static int touchCount
        {
            get { return multiTouchEnabled ? touches.Count : System.Math.Min(1, touches.Count); }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>
        /// Follows the first touch, and stays where it was lifted.
        /// </summary>
        public static Vector3 mousePosition
        {
            get { return lastMousePosition; }
        }

        /// <summary>
        /// Only Escape (the Back key) exists; it is down for one frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && backDown;
        }

        internal static void Queue(int fingerId, Vector2 position, TouchPhase phase)
        {
            Touch touch = new Touch();
            touch.fingerId = fingerId;
            touch.position = position;
            touch.phase = phase;
            queued.Add(touch);
        }

        internal static void QueueBack()
        {
            backQueued = true;
        }

        internal static void BeginFrame()
        {
            touches.Clear();
            touches.AddRange(queued);
            queued.Clear();
            backDown = backQueued;
            backQueued = false;
            if (touches.Count > 0)
            {
                lastMousePosition = touches[0].position;
            }
        }

        internal static void EndFrame()
        {
            touches.Clear();
            backDown = false;
        }

        internal static void Reset()
        {
            queued.Clear();
            touches.Clear();
            backQueued = false;
            backDown = false;
            lastMousePosition = new Vector3(0f, 0f, 0f);
        }
    }
}
