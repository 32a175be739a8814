/*
 * Counts play time while enabled and shows it on the UI time TextMesh; Run, Stop and Reset only
 * toggle enabled, so time advances only while running. time and the formatting builder are static,
 * shared by every instance and FormatTime caller.
 */
using System.Text;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public static Timer instance;
    public static float time;
    private TextMesh display;
    private void Awake()
    {
        instance = this;
        // UIControl.instance must exist before this Awake runs.
        display = UIControl.instance.timeDisplay;
        time = 0;
        UpdateDisplay();
        enabled = false;
    }

    private void OnDestroy()
    {
        instance = null;
    }

	private static StringBuilder builder = new StringBuilder(10);

    public void Run()
    {
        enabled = true;
    }

    public void Stop()
    {
        enabled = false;
    }

    public void Reset()
    {
        enabled = false;
        time = 0;
    }

    void Update()
    {
        // Scaled by 1.3/1.5, so one real second adds about 0.867.
        time += Time.deltaTime * 1.3f / 1.5f;
        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        display.text = FormatTime(time);
    }

    public static string FormatTime(float timeToFomat)
    {
        // Works in hundredths: 75.5 s gives 7550, shown as 01:15:50; from one hour (360000) on, an
        // hour field is prefixed.
        int cs = (int)(timeToFomat * 100);

        builder.Clear();

        if (cs < 360000)
        {
            int min = cs / 6000;
            cs = cs % 6000;
            int sec = cs / 100;
            cs = cs % 100;

            if (min > 9)
                builder.Append(min);
            else
                builder.Append(0).Append(min);

            builder.Append(':');

            if (sec > 9)
                builder.Append(sec);
            else
                builder.Append(0).Append(sec);

            builder.Append(':');

            if (cs > 9)
                builder.Append(cs);
            else
                builder.Append(0).Append(cs);

            return builder.ToString();
        }
        else
        {
            int hour = cs / 360000;
            cs = cs % 360000;
            int min = cs / 6000;
            cs = cs % 6000;
            int sec = cs / 100;
            cs = cs % 100;

            // AppendFormat pads each field to two digits, so 3723.45 s gives 01:02:03:45.
            return builder.AppendFormat("{0:00}:{1:00}:{2:00}:{3:00}", hour, min, sec, cs).ToString();
        }
    }
}
