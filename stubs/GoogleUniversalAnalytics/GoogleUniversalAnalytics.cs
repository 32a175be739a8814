// Stand-in for the Google Universal Analytics client (analytics server): prints each hit.
using UnityEngine;

public class GoogleUniversalAnalytics
{
    private static GoogleUniversalAnalytics instance;

    /// <summary>The one client, made on first use.</summary>
    public static GoogleUniversalAnalytics Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GoogleUniversalAnalytics();
            }
            return instance;
        }
    }

    public void sendAppScreenHit(string screenName)
    {
        Debug.Log("Analytics screen: " + screenName);
    }

    /// <summary>
    /// Prints "Analytics event: category/action", with the label and value when given.
    /// </summary>
    public void sendEventHit(string category, string action, string label = null, int value = -1)
    {
        string hit = "Analytics event: " + category + "/" + action;
        if (label != null)
        {
            hit += " label=" + label;
        }
        if (value != -1)
        {
            hit += " value=" + value;
        }
        Debug.Log(hit);
    }
}
