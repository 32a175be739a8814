using UnityEngine;

/// <summary>
/// Touchable that sends its message to the target object when pressed.
/// </summary>
public class Button : Touchable
{
    public GameObject target;
    public string message;

    public override void OnTouchDown()
    {
        target.SendMessage(message);
    }
}
