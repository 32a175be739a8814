using System.Collections.Generic;
using System.Text;

public static class StringBuilderExtensions
{
    /// <summary>
    /// Appends the items with the separator between them and none after the last, e.g. "0,1,2",
    /// as Helper.ParseStringToIntArray reads it back.
    /// </summary>
    public static StringBuilder AppendCollection<T>(this StringBuilder builder, IEnumerable<T> collection, char separator = ',')
    {
        bool first = true;

        foreach (T item in collection)
        {
            if (!first)
                builder.Append(separator);

            builder.Append(item);
            first = false;
        }

        return builder;
    }

    /// <summary>
    /// Drops the last character, if there is one.
    /// </summary>
    public static StringBuilder RemoveLast(this StringBuilder builder)
    {
        if (builder.Length > 0)
            builder.Length--;

        return builder;
    }
}
