/*
 * Lets delegates stand in for the string method names that MonoBehaviour.Invoke, InvokeRepeating
 * and StartCoroutine take; each wrapper passes only the delegate's method name, so the method runs
 * on monoBeh itself. The Re- variants first cancel or stop earlier runs of that name.
 */
using System.Collections;
using UnityEngine;

public static class MonoBehExtensions
{
    public delegate void Task();

    public delegate IEnumerator CoroutineTask();

    #region Invoke Extensions
    public static void Invoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        // The delegate must point to a named method of monoBeh's own script, since Unity looks the
        // name up on that component.
        monoBeh.Invoke(task.Method.Name, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, Task task, float newTime)
    {
        string methodName = task.Method.Name;
        // Cancelling first drops every pending call of this name, so only the new one runs after
        // newTime.
        monoBeh.CancelInvoke(methodName);
        monoBeh.Invoke(methodName, newTime);
    }

    public static void Reinvoke(this MonoBehaviour monoBeh, string funcName, float newTime)
    {
        monoBeh.CancelInvoke(funcName);
        monoBeh.Invoke(funcName, newTime);
    }

    public static void CancelInvoke(this MonoBehaviour monoBeh, Task task)
    {
        monoBeh.CancelInvoke(task.Method.Name);
    }

    public static void InvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        monoBeh.InvokeRepeating(task.Method.Name, delay, rate);
    }

    public static void ReinvokeRepeating(this MonoBehaviour monoBeh, Task task, float delay, float rate)
    {
        string methodName = task.Method.Name;
        monoBeh.CancelInvoke(methodName);
        monoBeh.InvokeRepeating(methodName, delay, rate);
    }
    #endregion
    #region Coroutine Extensions
    public static Coroutine StartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        // Coroutines started by name can be stopped by name, which StopCoroutine and
        // RestartCoroutine here rely on.
        return monoBeh.StartCoroutine(task.Method.Name);
    }

    public static void StopCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
    }

    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, string coroName)
    {
        monoBeh.StopCoroutine(coroName);
        return monoBeh.StartCoroutine(coroName);
    }

    public static Coroutine RestartCoroutine(this MonoBehaviour monoBeh, CoroutineTask task)
    {
        monoBeh.StopCoroutine(task.Method.Name);
        return monoBeh.StartCoroutine(task.Method.Name);
    }
    #endregion
}
