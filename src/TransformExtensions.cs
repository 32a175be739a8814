using UnityEngine;

public static class TransformExtensions
{
    /// <summary>
    /// Moves the transform along its parent's x axis, keeping local y and z.
    /// </summary>
    public static void SetLocalPositionX(this Transform transform, float x)
    {
        Vector3 position = transform.localPosition;
        position.x = x;
        transform.localPosition = position;
    }
}
