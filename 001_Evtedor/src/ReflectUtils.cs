/*
 * Provides reflection helpers. Null clears every reference-type instance field of an object,
 * including private fields declared on its base classes. GetAllBaseTypes lists a type followed by
 * its ancestors up to object and caches that list per type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class ReflectUtils
{
    private static readonly Dictionary<Type, List<Type>> _baseTypeCahe = new Dictionary<Type, List<Type>>();

    public static void Null(this object obj)
    {
        if (obj == null)
        {
            return;
        }

        var classList = GetAllBaseTypes(obj.GetType());

        // Fields are gathered per type in the chain because GetFields with NonPublic omits
        // base-class privates; strings and arrays count as IsClass and are cleared, while
        // value-type fields keep their values.
        var fieldList = classList.SelectMany(baseType => baseType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
            .Where(fieldInfo => fieldInfo.FieldType.IsClass).Distinct());

        foreach (var field in fieldList)
        {
            field.SetValue(obj, null);
        }
    }


    public static List<Type> GetAllBaseTypes(Type type)
    {
        if (!_baseTypeCahe.ContainsKey(type))
        {
            var list = new List<Type>();
            var currentType = type;
            while (currentType != null)
            {
                list.Add(currentType);
                currentType = currentType.BaseType;
            }
            _baseTypeCahe[type] = list;
        }

        return _baseTypeCahe[type];
    }
}
