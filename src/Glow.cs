/*
 * Makes the renderer's material pulse forever: it starts transparent, then iTween fades alpha to 1
 * and back to 0, each half taking glowTime / 2, so glowTime 2 gives a 2-second cycle.
 */
using UnityEngine;

public class Glow : MonoBehaviour
{
    public float glowTime;

    private void Start()
    {
        renderer.material.color = new Color(1f, 1f, 1f, 0f);
        FadeIn();
    }

    private void FadeIn()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", glowTime / 2, "oncompletetarget", gameObject, "oncomplete", "FadeOut"));
    }

    private void FadeOut()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", glowTime / 2, "oncompletetarget", gameObject, "oncomplete", "FadeIn"));
    }
}
