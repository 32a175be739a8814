/*
 * Base for objects MTouchSCamController presses, drags and releases; each hook does nothing until
 * overridden.
 */
using UnityEngine;

public abstract class MultiTouchable : MonoBehaviour
{
    public virtual void OnTouchDown(Vector2 position)
    {
    }

    public virtual void OnTouchDrag(Vector2 position)
    { }

    public virtual void OnTouchUp()
    { }
}
