/*
 * Converts between Haxe runtime values (haxe.root.Array, DynamicObject, Reflect field access) and
 * .NET lists and dictionaries. ToDictionary uses ToList to turn the field-name array from
 * Reflect.fields into strings, and DicToDynObj goes the other way by setting one field per entry.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace Test.StateTools
{
    public static class HaxeHelper
    {
        public static List<T> ToList<T>(haxe.root.Array array)
        {
            var list = new List<T>();
            for (int i = 0; i < array.length; i++)
            {
                var value = array[i];
                // Strings are cast directly. Any other T is built through a T constructor that
                // takes the element, so Activator throws if T has no such constructor.
                if (typeof(T) == typeof(string))
                {
                    list.Add((T)value);
                }
                else
                {
                    list.Add((T)Activator.CreateInstance(typeof(T), value));
                }
            }
            return list;
        }

        public static DynamicObject DicToDynObj<T2>(this Dictionary<string, T2> input)
        {
            var dynObject = new DynamicObject();
            foreach (var keyVal in input)
            {
                Reflect.setField(dynObject, keyVal.Key, keyVal.Value);
            }
            return dynObject;
        }

        /// <summary>
        /// Without a converter, each field value is cast straight to TVal, which throws for a
        /// mismatched runtime type; pass converter to map values instead.
        /// </summary>
        public static Dictionary<string, TVal> ToDictionary<TVal>(this object input, Func<object, TVal> converter = null)
        {
            //Type deduce fails on fields() as it can return string[] or Array<string>
            var keys = ToList<string>(Reflect.fields(input));
            var dic = new Dictionary<string, TVal>();
            foreach (var key in keys)
            {
                if (converter != null)
                    dic[key] = converter(Reflect.field(input, key));
                else
                    dic[key] = (TVal)Reflect.field(input, key);
            }

            return dic;
        }

        /// <summary>
        /// Each entry is rendered as "[key: value], ", including a trailing separator, and an empty
        /// dictionary gives an empty string. Instance-call syntax resolves to object.ToString, so
        /// call this as HaxeHelper.ToString(dic).
        /// </summary>
        public static string ToString<TKey, TVal>(this Dictionary<TKey, TVal> dic)
        {
            string result = string.Empty;

            foreach (var entry in dic)
            {
                result += "[" + entry.Key + ": " + entry.Value + "], ";
            }
            return result;
        }
    }

}
