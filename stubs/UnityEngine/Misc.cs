// Stand-in for the Unity engine (UnityEngine): Debug, Screen, SystemInfo, platform enums and inspector attributes.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Prints the message on its own line to standard output.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }
    }

    /// <summary>
    /// A fixed 1280 x 720 screen.
    /// </summary>
    public static class Screen
    {
        public static int width
        {
            // Unity reports the current window or screen size, while this stub always gives a
            // width of 1280 and a height of 720, whatever the display.
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }

        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>
    /// This machine's figures; the motion sensors follow Host.Sensors.
    /// </summary>
    public static class SystemInfo
    {
        public static bool supportsGyroscope
        {
            get { return Host.Sensors; }
        }

        public static bool supportsAccelerometer
        {
            get { return Host.Sensors; }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        /// <summary>
        /// Memory in MB.
        /// </summary>
        public static int systemMemorySize
        {
            // Unity reports the physical system memory, but this figure is the memory the .NET
            // garbage collector may use, which can be smaller, for example under a container
            // memory limit.
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public readonly float height;

        public SpaceAttribute(float height)
        {
            this.height = height;
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }
    }
}
