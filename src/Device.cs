using UnityEngine;

/// <summary>
/// Facts about the device: network, hardware and screen shape.
/// </summary>
public static class Device
{
    public static bool IsConnected()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    /// <summary>
    /// At least two cores and 1 GB of memory: enough for the costlier effects, e.g. skidmarks.
    /// </summary>
    public static bool IsHardwareDecent()
    {
        return SystemInfo.processorCount >= 2 && SystemInfo.systemMemorySize >= 1024;
    }

    /// <summary>
    /// Long side of the screen over the short side, e.g. 1.78 for 16:9, whatever the orientation.
    /// </summary>
    public static float ScreenAspectRaw
    {
        get
        {
            float width = Screen.width;
            float height = Screen.height;
            return width > height ? width / height : height / width;
        }
    }

    /// <summary>
    /// AR_43 for screens near 4:3 (under 1.4), AR_169 for all wider ones.
    /// </summary>
    public static ScreenAspect ScreenAspect
    {
        get
        {
            return ScreenAspectRaw < 1.4f ? ScreenAspect.AR_43 : ScreenAspect.AR_169;
        }
    }
}
