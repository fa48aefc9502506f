/*
 * Builds a path of slash-prefixed names from just below the root down to the given object, leaving
 * out the root. For the hierarchy Root/A/B, passing B yields "/A/B", and passing the root itself
 * yields an empty string.
 */
using UnityEngine;

namespace Test
{
    public static class PrefabUtilites
    {
        public static string GetLocationInPrefab(GameObject child)
        {
            string locationInPrefab = string.Empty;
            while (child.transform.parent != null)
            {
                locationInPrefab = "/" + child.name + locationInPrefab;
                child = child.transform.parent.gameObject;
            }
            return locationInPrefab;
        }
    }
}
