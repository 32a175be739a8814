/*
 * Routes Escape presses to the most recently registered IEscapeBackable and quits the application
 * when the stack is empty; Init hooks this to the listener.
 */
using System;
using System.Collections.Generic;

public static class EscapeButtonHandler
{
    public static List<IEscapeBackable> backStack = new List<IEscapeBackable>();

    public static void Init()
    {
        EscapeButtonListener.Create();
        EscapeButtonListener.EscapeEvent += EscapePressed;
    }

    static void EscapePressed()
    {
        if (backStack.Count > 0)
        {
            int topIndex = backStack.Count - 1;
            backStack[topIndex].EscapeButtonAction();
        }
	else
	{
	    UnityEngine.Application.Quit();
	}
    }

    public static void Register(IEscapeBackable item)
    {
        backStack.Add(item);
    }

    public static void Deregister(IEscapeBackable item)
    {
        // If the same item was registered twice, only its first entry is removed.
        if (backStack.Contains(item))
            backStack.Remove(item);
    }  

    public static void Reset()
    {
        backStack.Clear();
    }
}
