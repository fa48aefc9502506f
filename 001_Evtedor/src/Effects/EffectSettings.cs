/*
 * Maps effect types to prefab names set up in the inspector. Each serialized EffectLink pairs an
 * effect type with a prefab name and a point object. On Start, EffectSettings copies the links
 * into a lookup dictionary. GetPrefabName reads only that dictionary, so before Start runs every
 * type resolves to an empty string.
 */
using Evtedor.Views.Behaviours;
using System.Collections.Generic;
using UnityEngine;

namespace Effects
{
    [System.Serializable]
    public class EffectLink
    {
        [SerializeField]
        Evtedor.Fx.EffectType _effectType;
        [SerializeField]
        PrefabName _effectPrefabName;
        [SerializeField]
        GameObject _effectPoint;

        public EffectLink(Evtedor.Fx.EffectType type, string prefabName, GameObject point)
        {
            _effectType = type;
            // The plain string is wrapped in a PrefabName so that links built in code match the
            // serialized form the inspector edits.
            _effectPrefabName = new PrefabName { Name = prefabName };
            _effectPoint = point;

        }

        public Evtedor.Fx.EffectType EffectType
        {
            get { return _effectType; }
        }

        public PrefabName EffectPrefabName
        {
            get { return _effectPrefabName; }
        }

        public GameObject EffectPoint
        {
            get { return _effectPoint; }
        }
    }

    public class EffectSettings : MonoBehaviour
    {
        [SerializeField]
        List<EffectLink> _effects;
        Dictionary<Evtedor.Fx.EffectType, string> _links = new Dictionary<Evtedor.Fx.EffectType, string>();

        void Start()
        {
            foreach (EffectLink link in _effects)
            {
                // When the same effect type is listed more than once, the later entry overwrites
                // the earlier one, so the last link in the list wins.
                if (_links.ContainsKey(link.EffectType))
                {
                    _links[link.EffectType] = link.EffectPrefabName.Name;
                }
                else
                {
                    _links.Add(link.EffectType, link.EffectPrefabName.Name);
                }
            }
        }

        public string GetPrefabName(Evtedor.Fx.EffectType effectType)
        {
            if (_links.ContainsKey(effectType))
                return _links[effectType];
            // Unknown types give an empty string instead of throwing, so callers must check for an
            // empty name.
            return string.Empty;
        }
    }
}
