/*
 * Finds, in a single loop driven by a key selector, either the smallest or largest key in a
 * collection or the item that holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class LinqAlternatives
{
    public static TComparedValue SelectMin<T, TComparedValue>(this IList<T> collection, Func<T, TComparedValue> selector)
      where TComparedValue : IComparable
    {
        // Indexing [0] throws on an empty list. An equal key never replaces the current item, so
        // the first of several tied items wins, and the selector runs twice per item.
        var currentMin = collection[0];
        foreach (var item in collection)
        {
            if (selector(item).CompareTo(selector(currentMin)) == -1)
            {
                currentMin = item;
            }
        }
        return selector(currentMin);
    }
    public static TComparedValue SelectMax<T, TComparedValue>(this IList<T> collection, Func<T, TComparedValue> selector)
      where TComparedValue : IComparable
    {
        var currentMax = collection[0];
        foreach (var item in collection)
        {
            if (selector(item).CompareTo(selector(currentMax)) == 1)
            {
                currentMax = item;
            }
        }
        return selector(currentMax);
    }
    public static T SelectMinArg<T, TComparedValue>(this IEnumerable<T> collection, Func<T, TComparedValue> selector)
      where TComparedValue : IComparable
    {
        // First() throws InvalidOperationException on an empty sequence, and the sequence is
        // enumerated twice: once by First and once by the loop.
        var currentMin = collection.First();
        foreach (var item in collection)
        {
            if (selector(item).CompareTo(selector(currentMin)) == -1)
            {
                currentMin = item;
            }
        }
        return currentMin;
    }
    public static T SelectMaxArg<T, TComparedValue>(this IEnumerable<T> collection, Func<T, TComparedValue> selector)
      where TComparedValue : IComparable
    {
        var currentMax = collection.First();
        foreach (var item in collection)
        {
            if (selector(item).CompareTo(selector(currentMax)) == 1)
            {
                currentMax = item;
            }
        }
        return currentMax;
    }
}
