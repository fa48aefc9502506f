/*
 * UI effect that can skip its animation; a MonoBehaviour's inherited gameObject satisfies the
 * lowercase property.
 */
using UnityEngine;

namespace Evtedor.Fx
{
    public interface IUiEffectController
    {
        bool SkipAnimation();
        GameObject gameObject { get; }
    }
}
