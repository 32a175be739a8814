/*
 * Sends an "AutoPing" analytics event each time more than pingInterval seconds of frame time
 * accumulate, with the interval written into the event label.
 */
using UnityEngine;

public class AnalyticsAutoPing : MonoBehaviour
{
    public float pingInterval = 5;
    private float timepassed;

    private void Update()
    {
        timepassed += Time.deltaTime;

        if (timepassed > pingInterval)
            {
                timepassed = 0;
                Analytics.gua.sendEventHit("AutoPing", "autoHit_" + pingInterval + "s", null, -1);
            }
        }
    }
