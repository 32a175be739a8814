using UnityEngine;

/// <summary>
/// A car's projected shadow; the race scene uses it.
/// </summary>
public class CarShadowProjector : MonoBehaviour
{
    /// <summary>
    /// Adds a "Shadow" object under the car, at its origin and at the given scale.
    /// </summary>
    public static void CreateFor(Transform car, float scale)
    {
        GameObject shadow = new GameObject("Shadow");
        shadow.transform.parent = car;
        shadow.transform.localPosition = Vector3.zero;
        shadow.transform.localScale = new Vector3(scale, scale, scale);
        shadow.AddComponent<CarShadowProjector>();
    }
}
