/*
 * Button that also plays the chosen SoundType through AudioControl.instance on touch down, after
 * the base handling.
 */
using UnityEngine;

public class ButtonWithSound : Button
{
    public SoundType type;

    public override void OnTouchDown()
    {
        base.OnTouchDown();
        AudioControl.instance.Play(type);
    }
}
