/*
 * Single-touch counterpart of MTouchSCamController that follows only the first touch: a touch that
 * begins raycasts for a Touchable, later moves drag it and ending releases it. touchedObject holds
 * the pressed object between frames, and Toggle releases it on disable. The file also declares
 * Touchable, whose hooks do nothing until overridden.
 */
using UnityEngine;

/// <summary>
/// Simple input class for detecting touch gestures
/// </summary>
public class STouchSCamController : MonoBehaviour
{
    private Touchable touchedObject;

    public Camera cam;

    private Touch touch;
    private RaycastHit hit;
    private Ray ray;

    public LayerMask layerMask;
    private int layerMaskVal;
    public int distance = 100;

    void Awake()
    {
        // Global setting; with it off, Unity reports at most one touch.
        Input.multiTouchEnabled = false;
        layerMaskVal = layerMask.value;
    }

    void Start()
    {
        if (!cam)
            cam = Camera.main;
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            touch = Input.GetTouch(0);

            switch (touch.phase)
            {
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    if (touchedObject)
                    {
                        touchedObject.OnTouchUp();
                        touchedObject = null;
                    }
                    break;
                case TouchPhase.Moved:
                    if (touchedObject)
                        touchedObject.OnTouchDrag();
                    break;
                case TouchPhase.Began:
                    ray = cam.ScreenPointToRay(touch.position);
                    hit = new RaycastHit();

                    if (Physics.Raycast(ray, out hit, distance, layerMaskVal))
                    {
                        // A hit on a collider without Touchable sets touchedObject to null, so
                        // later moves do nothing.
                        touchedObject = hit.transform.GetComponent<Touchable>();
                        if (touchedObject)
                            touchedObject.OnTouchDown();
                    }
                    break;
            }
        }
    }

    public void Toggle(bool enable)
    {
        gameObject.SetActive(enable);
        if (!enable)
        {
            // Releases the held object so it does not stay pressed while Update is stopped.
            if (touchedObject)
            {
                touchedObject.OnTouchUp();
                touchedObject = null;
            }
        }
    }

    public bool IsActive()
    {
        return gameObject.activeSelf;
    }
}

public abstract class Touchable : MonoBehaviour
{
    public virtual void OnTouchDown()
    {
    }

    public virtual void OnTouchDrag()
    { }

    public virtual void OnTouchUp()
    { }
}
