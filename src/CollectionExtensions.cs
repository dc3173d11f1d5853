/*
 * Extension helpers that test a collection for null or no items, and parse a delimited string into
 * a dictionary of string keys and bool values.
 */
using System;
using System.Collections.Generic;

public static class CollectionExtensions
{
    public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
    {
        return collection == null || collection.Count == 0;
    }

    // e.g., "a=true,b=false"
    public static Dictionary<string, bool> ToDictionaryOfStringAndBool(this string str, char keyValueDelim = '=', char pairDelim = ',')
    {
        var dict = new Dictionary<string, bool>();
        // Both delimiters split at once, so tokens alternate key then value: "a=true,b=false"
        // gives ["a","true","b","false"] and so {a:true, b:false}; a non-boolean value or a
        // repeated key throws.
        var split = str.Split(new[] { keyValueDelim, pairDelim }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < split.Length; i += 2)
        {
            var key = split[i];
            var val = split[i + 1];
            var valBool = Boolean.Parse(val);
            dict.Add(key, valBool);
        }
        return dict;
    }
}
