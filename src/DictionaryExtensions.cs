/*
 * Reads a typed value from nested string-keyed dictionaries using a backslash-separated path,
 * descending one dictionary per segment.
 */
using System;
using System.Collections.Generic;

public static class DictionaryExtensions
{
    public static T GetFromPath<T>(this Dictionary<string, object> dict, string path)
    {
        string[] pathHierarchy = path.Split('\\');
        object currItem;
        Dictionary<string, object> currDic = dict;

        // Every segment but the last must name a nested dictionary; a missing key throws
        // KeyNotFoundException from the indexer.
        for (int i = 0; i < pathHierarchy.Length - 1; i++)
        {
            currItem = currDic[pathHierarchy[i]];

            if (currItem is Dictionary<string, object>)
            {
                currDic = currDic[pathHierarchy[i]] as Dictionary<string, object>;
            }
            else
                throw new Exception("Invalid dictionary path specified");
        }

        currItem = currDic[pathHierarchy[pathHierarchy.Length - 1]];
        // A null stored value fails this check, so it throws too.
        if (currItem is T)
            return (T)currItem;
        else
            throw new Exception("Requested field not found in the dictionary");

    }
}
