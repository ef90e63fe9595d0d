/*
 * Adds ForEach extensions that run an action on each element in enumeration order, optionally
 * passing a zero-based index.
 */
using System;
using System.Collections.Generic;

public static class LinqExtension
{
    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        foreach (T item in source)
            action(item);
    }

    public static void ForEach<T>(this IEnumerable<T> source, Action<T, int> action)
    {
        int i = 0;
        foreach (T item in source)
            action(item, i++);
    }

}
