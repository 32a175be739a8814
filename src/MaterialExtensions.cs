/*
 * Changes a material's main color alpha, or sets its RGB channels to one gray value, keeping the
 * other channels.
 */
using UnityEngine;

public static class MaterialExtensions
{
    public static void SetAlpha(this Material material, float newAlpha)
    {
        // Any exception from reading or writing color is swallowed and nothing else happens.
        try
        {
            var color = material.color;
            color.a = newAlpha;
            material.color = color;
        }
        catch { /* wrong shader */ }
    }

    public static void SetGray(this Material material, float grayScale)
    {
        try
        {
            var color = material.color;
            color.r = grayScale;
            color.g = grayScale;
            color.b = grayScale;
            material.color = color;
        }
        catch { /* wrong shader */ }
    }
}
