// Stand-in for the iTween tween library (outside code): MoveTo and FadeTo over game time, Stop, oncomplete.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One tween running on an object. The static calls add it; it removes itself when done.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeOutBack,
        easeInBack,
    }

    /// <summary>The overshoot of the back eases.</summary>
    private const float BackOvershoot = 1.70158f;

    private Hashtable args;
    private bool fade;
    private Vector3 fromPosition;
    private Vector3 toPosition;
    private Renderer fadeRenderer;
    private float fromAlpha;
    private float toAlpha;
    private float duration;
    private float elapsed;

    /// <summary>
    /// Builds the argument table from name/value pairs.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// Moves the object's local position to "position" over "time" seconds with "easetype".
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Add(target, args);
        tween.fromPosition = target.transform.localPosition;
        tween.toPosition = (Vector3)args["position"];
    }

    /// <summary>
    /// Fades the alpha of the object's renderer material to "alpha" over "time" seconds.
    /// </summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        iTween tween = Add(target, args);
        tween.fade = true;
        tween.fadeRenderer = target.GetComponent<Renderer>();
        if (tween.fadeRenderer != null && tween.fadeRenderer.material != null)
        {
            tween.fromAlpha = tween.fadeRenderer.material.color.a;
        }
        tween.toAlpha = Convert.ToSingle(args["alpha"]);
    }

    /// <summary>
    /// Ends every tween on the object, without sending oncomplete.
    /// </summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    private static iTween Add(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 0f;
        return tween;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        float eased = Ease(t);

        if (fade)
        {
            if (fadeRenderer != null && fadeRenderer.material != null)
            {
                Color c = fadeRenderer.material.color;
                c.a = fromAlpha + (toAlpha - fromAlpha) * eased;
                fadeRenderer.material.color = c;
            }
        }
        else
        {
            transform.localPosition = fromPosition + (toPosition - fromPosition) * eased;
        }

        if (t >= 1f)
        {
            Complete();
        }
    }

    /// <summary>
    /// The eased share of the way at t (0..1): the back eases overshoot, anything else is linear.
    /// </summary>
    private float Ease(float t)
    {
        if (!args.ContainsKey("easetype"))
        {
            return t;
        }
        switch ((EaseType)args["easetype"])
        {
            case EaseType.easeInBack:
                return t * t * ((BackOvershoot + 1f) * t - BackOvershoot);
            case EaseType.easeOutBack:
                float u = t - 1f;
                return u * u * ((BackOvershoot + 1f) * u + BackOvershoot) + 1f;
            default:
                return t;
        }
    }

    private void Complete()
    {
        enabled = false;
        Destroy(this);

        if (args.ContainsKey("oncomplete"))
        {
            GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
        }
    }
}
