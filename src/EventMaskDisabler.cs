/*
 * An event mask of zero stops this camera sending mouse events.
 */
using UnityEngine;

public class EventMaskDisabler : MonoBehaviour
{
    void Awake()
    {
        Camera cam = GetComponent<Camera>();

        if (cam != null)
        {
            cam.eventMask = 0;
        }
    }
}
