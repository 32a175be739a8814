/*
 * Tracks several fingers at once, each by fingerId: a touch that begins over a MultiTouchable on
 * the chosen layers presses it, moves drag it, and ending or cancelling releases it. The
 * fingerId-to-object map is the state Update, Clear and Toggle share, so a pressed object that
 * still exists gets OnTouchUp when its finger lifts or the controller is disabled.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Simple input class for detecting touch gestures
/// </summary>
public class MTouchSCamController : MonoBehaviour
{
    private MultiTouchable touchedObject;
    public Camera cam;

    private Touch touch;
    private RaycastHit hit;
    private Ray ray;

    public LayerMask layerMask;
    private int layerMaskVal;
    public int distance = 100;

    /// <summary>
    /// Holds only fingers whose touch began on a MultiTouchable; other touches are ignored in later
    /// phases.
    /// </summary>
    private Dictionary<int, MultiTouchable> touchedObjects = new Dictionary<int, MultiTouchable>();

    void Awake()
    {
        // This setting is global, so it overrides whatever another script set earlier.
        Input.multiTouchEnabled = true;
        layerMaskVal = layerMask.value;
    }

    void Start()
    {
        if (!cam)
            cam = Camera.main;
    }

    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            touch = Input.GetTouch(i);

            switch (touch.phase)
            {
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    if (touchedObjects.ContainsKey(touch.fingerId))
                    {
                        touchedObject = touchedObjects[touch.fingerId];
                        // Unity's bool test is false for a destroyed object, which then gets no
                        // OnTouchUp but is still removed.
                        if (touchedObject)
                        {
                            touchedObject.OnTouchUp();
                        }
                        touchedObjects.Remove(touch.fingerId);
                    }
                    break;

                case TouchPhase.Moved:
                    if (touchedObjects.ContainsKey(touch.fingerId))
                    {
                        touchedObject = touchedObjects[touch.fingerId];
                        if (touchedObject)
                            touchedObject.OnTouchDrag(touch.position);
                        else
                            touchedObjects.Remove(touch.fingerId);
                    }
                    break;

                case TouchPhase.Began:
                    ray = cam.ScreenPointToRay(touch.position);
                    hit = new RaycastHit();

                    // Only colliders on layerMask within distance units are hit; the nearest hit's
                    // transform is checked for the component.
                    if (Physics.Raycast(ray, out hit, distance, layerMaskVal))
                    {
                        touchedObject = hit.transform.GetComponent<MultiTouchable>();
                        if (touchedObject)
                        {
                            touchedObject.OnTouchDown(touch.position);
                            touchedObjects.Add(touch.fingerId, touchedObject);
                        }
                    }
                    break;
            }
        }

    }

    public void Toggle(bool enable)
    {
        gameObject.SetActive(enable);
        // Disabling stops Update, so without Clear held objects would never receive their release.
        if (!enable)
            Clear();
    }

    /// <summary>
    /// Sends OnTouchUp to every held object that still exists, then forgets all fingers.
    /// </summary>
    public void Clear()
    {
        foreach (var target in touchedObjects.Values)
            if (target)
                target.OnTouchUp();
        touchedObjects.Clear();
    }

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }
}
