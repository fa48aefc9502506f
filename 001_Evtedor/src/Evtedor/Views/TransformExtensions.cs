using UnityEngine;

/// <summary>
/// Moves a transform under a new parent and resets its local position, rotation and scale, so it
/// sits at the parent's origin as built.
/// </summary>
public static class TransformExtensions
{
    public static void InitializeParent(this Transform transform, Transform parent)
    {
        transform.SetParent(parent, false);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }
}
