/*
 * Turns property names into Getter and Setter delegates and caches them. GetPropertyName pulls a
 * member name from a lambda. GetterForProperty and SetterForProperty ask the static
 * PropertiesCache first; only on a miss do they find the property along the base chain, wrap its
 * accessor and store it. GetBindedGetters and GetBindedSetters therefore list only names already
 * resolved here.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Elravan.Log;

public class BindingsReflectionManager
{
    private static readonly PropertiesCache PropertiesCache = new PropertiesCache();

    public string GetPropertyName(LambdaExpression lambdaExpression)
    {
        var memberExpression = lambdaExpression.Body as MemberExpression;

        if (memberExpression == null)
        {
            // A lambda that converts the member, such as vm => vm.Count typed to return object,
            // has a Convert node on top, and its Operand holds the MemberExpression; any other
            // body fails this cast.
            var unaryExpression = (UnaryExpression)lambdaExpression.Body;
            memberExpression = unaryExpression.Operand as MemberExpression;
        }

        if (memberExpression == null)
        {
            Tracer.LogError("PropertyChanged can't extract property name from " + lambdaExpression, TagType.Gui);
            return null;
        }

        return memberExpression.Member.Name;
    }

    public List<string> GetBindedGetters(Type type)
    {
        return PropertiesCache.GetAllCachedGetters(type);
    }

    public List<string> GetBindedSetters(Type type)
    {
        return PropertiesCache.GetAllCachedSetters(type);
    }

    public Getter GetterForProperty(Type type, string name)
    {
        // The cache key is the requested type, so an inherited property is cached once for each
        // derived type asked for.
        Getter getter = PropertiesCache.GetGetter(type, name);

        if (getter == null)
        {
            var propertyInfo = TryGetProp(type, name);
            if (!propertyInfo.CanRead)
            {
                Tracer.LogError(string.Format("Property '{0}' of type '{1}' has no getter!", propertyInfo.Name, propertyInfo.DeclaringType), TagType.Gui);
            }

            MethodInfo methodInfo = propertyInfo.GetGetMethod(true);
            // For int Count on Foo this builds an open Func<Foo, int>. The returned Getter invokes
            // that delegate's Method by reflection with the target given per call, boxing the
            // value.
            Type openSetterType = typeof(Func<,>).MakeGenericType(propertyInfo.DeclaringType, propertyInfo.PropertyType);
            Delegate openGetterDelegate = Delegate.CreateDelegate(openSetterType, null, methodInfo);
            getter = target => openGetterDelegate.Method.Invoke(target, null);

            PropertiesCache.SetGetter(type, name, getter);
        }

        return getter;
    }

    public Setter SetterForProperty(Type type, string name)
    {
        Setter setter = PropertiesCache.GetSetter(type, name);

        if (setter == null)
        {
            var propertyInfo = TryGetProp(type, name);
            if (!propertyInfo.CanWrite)
            {
                Tracer.LogError(string.Format("Property '{0}' of type '{1}' has no setter!", propertyInfo.Name, propertyInfo.DeclaringType), TagType.Gui);
            }

            MethodInfo methodInfo = propertyInfo.GetSetMethod(true);
            // Same scheme as the getter: string Title on Foo gives Action<Foo, string>. Invoke
            // receives the value in a one-element array, so the value must be assignable to the
            // property type.
            Type openSetterType = typeof(Action<,>).MakeGenericType(propertyInfo.DeclaringType, propertyInfo.PropertyType);
            Delegate openSetterDelegate = Delegate.CreateDelegate(openSetterType, null, methodInfo);
            setter = (target, value) => openSetterDelegate.Method.Invoke(target, new[] { value });

            PropertiesCache.SetSetter(type, name, setter);
        }

        return setter;
    }

    private PropertyInfo TryGetProp(Type type, string name)
    {
        if (type == null)
        {
            return null;
        }

        var prop = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        // Recursion is needed because GetProperty with NonPublic skips private properties declared
        // on base classes; past object the base is null and the search returns null.
        return prop ?? TryGetProp(type.BaseType, name);
    }
}
