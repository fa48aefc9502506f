/*
 * For each EffectType, gives a prefab name and a parent Transform.
 */
using UnityEngine;

using Evtedor.Fx;

namespace Evtedor.Views
{
    public interface IEffectDataProvider
    {
        string GetPrefabName(EffectType type);
        Transform GetParent(EffectType type);
    }
}
