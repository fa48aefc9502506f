/*
 * Adds a ForEach extension that runs an action on each element of any sequence, in enumeration
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Test.StateTools;
using haxe.root;
using haxe.lang;

internal static class Extensions
{
    public static void ForEach<T>(this IEnumerable<T> ie, Action<T> action)
    {
        foreach (var i in ie)
        {
            action(i);
        }
    }
}
