using UnityEngine;

/// <summary>
/// One object kept through level loads, to parent objects that must live as long as the game.
/// </summary>
public static class PersistentAnchor
{
    private static Transform anchor;

    /// <summary>
    /// Makes the anchor on first use, and again if it was destroyed.
    /// </summary>
    public static Transform Get()
    {
        if (!anchor)
        {
            GameObject obj = new GameObject("PersistentAnchor");
            Object.DontDestroyOnLoad(obj);
            anchor = obj.transform;
        }

        return anchor;
    }
}
