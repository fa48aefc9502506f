using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Makes a copy of a prefab under a parent (a game object or a component's transform; none for
/// the scene root) and hands back the copy or its component of type T. The copy keeps its local
/// position, rotation and scale unless worldPositionStays. Also the child and component helpers
/// of the GUI code.
/// </summary>
public static class GameObjectExtensions
{
    public static GameObject InstantiateInParent(this GameObject prefab, Object parent, bool worldPositionStays = false)
    {
        return Object.Instantiate(prefab, ParentTransform(parent), worldPositionStays);
    }

    public static GameObject InstantiateInParent(this Component prefab, Object parent, bool worldPositionStays = false)
    {
        return InstantiateInParent(prefab.gameObject, parent, worldPositionStays);
    }

    public static T InstantiateInParent<T>(this GameObject prefab, Object parent = null, bool worldPositionStays = false) where T : Object
    {
        var copy = InstantiateInParent(prefab, parent, worldPositionStays);
        return copy as T ?? copy.GetComponent<T>();
    }

    public static T InstantiateInParent<T>(this Component prefab, Object parent = null, bool worldPositionStays = false) where T : Object
    {
        return InstantiateInParent<T>(prefab.gameObject, parent, worldPositionStays);
    }

    public static RectTransform RectTransform(this Component component)
    {
        return (RectTransform)component.transform;
    }

    public static RectTransform RectTransform(this GameObject go)
    {
        return (RectTransform)go.transform;
    }

    public static T EnsureComponent<T>(this GameObject go) where T : Component
    {
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// Destroys the children that match (all without a filter).
    /// </summary>
    public static void RemoveAllChildren(this GameObject parent, Func<GameObject, bool> match = null)
    {
        foreach (var child in GetChildren(parent, match ?? (go => true)))
        {
            child.transform.SetParent(null, false);
            Object.Destroy(child);
        }
    }

    public static void RemoveAllChildren(this Component parent, Func<GameObject, bool> match = null)
    {
        RemoveAllChildren(parent.gameObject, match);
    }

    /// <summary>
    /// The direct children that match, each also handed to action when given.
    /// </summary>
    public static List<GameObject> GetChildren(this GameObject parent, Func<GameObject, bool> match, Action<GameObject> action = null)
    {
        var children = parent.transform.Cast<Transform>().Select(t => t.gameObject).Where(match).ToList();
        if (action != null)
            children.ForEach(action);
        return children;
    }

    public static List<GameObject> GetChildren(this Component parent, Func<GameObject, bool> match, Action<GameObject> action = null)
    {
        return GetChildren(parent.gameObject, match, action);
    }

    /// <summary>
    /// The components T of the direct children that have one and match.
    /// </summary>
    public static List<T> GetChildren<T>(this Component parent, Func<T, bool> match, Action<T> action = null) where T : Component
    {
        var children = parent.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).Where(c => c != null && match(c)).ToList();
        if (action != null)
            children.ForEach(action);
        return children;
    }

    public static List<T> GetChildren<T>(this GameObject parent, Func<T, bool> match, Action<T> action = null) where T : Component
    {
        return GetChildren(parent.transform, match, action);
    }

    private static Transform ParentTransform(Object parent)
    {
        var go = parent as GameObject;
        return go != null ? go.transform : parent != null ? ((Component)parent).transform : null;
    }
}
