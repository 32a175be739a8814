/*
 * Extension helpers for arrays: pick a random element, shuffle in place, and format one- or
 * two-dimensional arrays as brace-delimited text for logging.
 */
using System.Text;
using UnityEngine;

public static class ArrayExtensions
{
    public static T GetRandom<T>(this T[] array)
    {
        if (array.Length == 0)
            return default(T);

        // Unity's integer Random.Range excludes the maximum, so the index always lies in
        // 0..Length-1.
        return array[Random.Range(0, array.Length)];
    }

    public static T[] Shuffle<T>(this T[] array)
    {
        for (int i = array.Length - 1; i > 0; i--)
        {
            // Fisher–Yates step: r may equal i, so an element can stay put; the array itself is
            // changed and returned.
            int r = Random.Range(0, i + 1);
            T tmp = array[i];
            array[i] = array[r];
            array[r] = tmp;
        }
        return array;
    }
    
    public static string ToPrintableString<T>(this T[] array)
    {
        if (array.Length <= 0)
            return "{}";
        
        StringBuilder sb = new StringBuilder();

        sb.Append('{').Append(array[0]);

        for (int i = 1; i < array.Length; i++)
        {
            sb.Append(", ").Append(array[i]);
        }
        
        sb.Append("}");
        

        return sb.ToString();
    }
    
    public static string ToPrintableString<T>(this T[][] array)
    {
        if (array.Length <= 0)
            return "{}";

        StringBuilder sb = new StringBuilder();

        // Each row goes on its own tab-indented line, so rows {1, 2} and {3} print as two indented
        // lines inside outer braces.
        sb.Append("{\n\t").Append(array[0].ToPrintableString());

        for (int i = 1; i < array.Length; i++)
        {
            sb.Append(",\n\t").Append(array[i].ToPrintableString());
        }

        sb.Append("\n}");


        return sb.ToString();
    }
}
