/*
 * Drives a shine sweep by lowering the material's "_Progress" from 1.4 toward 0 over shineTime,
 * then parking it at -0.4, and repeats 3 seconds after each sweep until StopShining is called.
 */
using UnityEngine;
using System.Collections;

public class ShineAdColony : MonoBehaviour
{
    public float shineTime;
    public bool stop;
    public bool started;
    private float val;

    public void StartShining()
    {
        stop = false;
        StartCoroutine("StartShiningCoroutine");

        if (!started)
        {
            started = true;    
        }
    }

    /// <summary>
    /// Cancels a queued restart; a sweep already running keeps going to the end and then stops.
    /// </summary>
    public void StopShining()
    {
        stop = true;
        CancelInvoke("StartShining");
    }

    private IEnumerator StartShiningCoroutine()
    {
        float timePassed = 0;

        while (timePassed < shineTime)
        {   
            // Example: with shineTime 2 and 1 second passed, the value is 0.7.
            val = 1.4f - (timePassed / shineTime) * 1.4f;
            renderer.material.SetFloat("_Progress", val);

            timePassed += Time.deltaTime;
            yield return null;
        }

        renderer.material.SetFloat("_Progress", -0.4f);

        if (!stop)
        {
            Invoke("StartShining", 3f);    
        }
    }
}
