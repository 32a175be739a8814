/*
 * List helpers: remove and return an item by index or at random, and format a list as "[a, b, c]".
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class ListExtensions
{
    public static T Pop<T>(this List<T> list, int index)
    {
        // An index past the end yields default(T) and leaves the list unchanged; a negative index
        // still throws from the indexer.
        if (list.Count <= index)
            return default(T);
        
        T item = list[index];
        list.RemoveAt(index);
        return item;
    }

    public static T PopRandom<T>(this List<T> list)
    {
        if (list.Count == 0)
            return default(T);
        
        // Random.Range excludes Count, so any existing index can be picked.
        return list.Pop(Random.Range(0, list.Count));
    }
    
    public static string ToPrintableString<T>(this List<T> list)
    {
        if (list.Count <= 0)
            return "[]";
        
        StringBuilder sb = new StringBuilder();

        sb.Append('[').Append(list[0]);

        for (int i = 1; i < list.Count; i++)
        {
            sb.Append(", ").Append(list[i]);
        }
        
        sb.Append("]");
        

        return sb.ToString();
    }
}
