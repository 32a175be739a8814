/*
 * Sets alpha on the renderer's own material instance, which Unity creates on first access.
 */
using UnityEngine;

public static class RendererExtensions
{
    public static void SetMaterialAlpha(this Renderer renderer, float newAlpha)
    {
        var color = renderer.material.color;
        color.a = newAlpha;
        renderer.material.color = color;        
    }
}
