// Stand-in for the Prime31 plug-in helpers (outside code): Utils.logObject prints an object.
using System.Collections;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        /// <summary>
        /// Prints the object: a dictionary as one "key: value" line per entry, another collection as
        /// one line per element, anything else as one line.
        /// </summary>
        public static void logObject(object obj)
        {
            IDictionary dictionary = obj as IDictionary;
            IEnumerable collection = obj as IEnumerable;
            if (dictionary != null)
            {
                foreach (DictionaryEntry entry in dictionary)
                {
                    Debug.Log(entry.Key + ": " + entry.Value);
                }
            }
            else if (collection != null && !(obj is string))
            {
                foreach (object item in collection)
                {
                    Debug.Log(item);
                }
            }
            else
            {
                Debug.Log(obj);
            }
        }
    }
}
