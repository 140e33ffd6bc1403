/*
 * Adds ForEachWithIndex, which calls the handler on each item together with a zero-based index in
 * enumeration order.
 */
using System;
using System.Collections.Generic;

public static class ForEachExtension 
{
    public static void ForEachWithIndex<T>(this IEnumerable<T> enumerable, Action<T, int> handler)
    {
        int idx = 0;
        foreach (T item in enumerable)
            handler(item, idx++);
    }
}
