using UnityEngine;

public static class GameobjectExtensions
{
    /// <summary>
    /// Force disables and then re-enables game object to force onEnabled actions in children.
    /// </summary>
    public static void ForceRefresh(this GameObject go)
    {
        // The order matters: off then on runs OnDisable and then OnEnable in active children.
        go.SetActive(false);
        go.SetActive(true);
    }

    /// <summary>
    /// Unity's null check treats a destroyed component as missing, so a new one is added.
    /// </summary>
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component)
        {
            return component;
        }
        return go.AddComponent<T>();
    }
}
