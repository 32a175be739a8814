using UnityEngine;

/// <summary>
/// Instantiates prefabs under a parent at a local position.
/// </summary>
public static class CreationHelper
{
    /// <summary>
    /// Loads the prefab from Resources and spawns it; returns its T.
    /// </summary>
    public static T SpawnLocal<T>(string resourcePath, Transform parent, Vector3 localPosition = default(Vector3)) where T : Component
    {
        return SpawnLocal<T>(Resources.Load(resourcePath) as GameObject, parent, localPosition);
    }

    /// <summary>
    /// A null parent leaves the copy at the root of the level.
    /// </summary>
    public static T SpawnLocal<T>(GameObject prefab, Transform parent, Vector3 localPosition) where T : Component
    {
        GameObject obj = (GameObject)Object.Instantiate(prefab);
        obj.transform.parent = parent;
        obj.transform.localPosition = localPosition;
        return obj.GetComponent<T>();
    }
}
