/*
 * Maps each resource type to per-effect prefab names and attach points set up in the inspector,
 * and serves that data to an EffectsController. The create, has and destroy calls walk a list of
 * resource types through the shared ResourceEnumerator. While each step runs, the prefab name and
 * parent lookups read the resource from that enumerator's current element, so those lookups give
 * meaningful results only during such a loop. Until SetFxController supplies a controller,
 * creating does nothing and HasEffect returns false.
 */
using Elravan.Log;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Views
{
    using Effects;

    public class ResourceEffectsController : MonoBehaviour, IEffectDataProvider
    {
        [Serializable]
        private class ResourceEffectLink
        {
            public string Resource;
            public List<EffectLink> Link;
        }

        [SerializeField]
        private ResourceEffectLink[] _resourceEffectLinks;

        private Dictionary<string, Dictionary<EffectType, EffectLink>> _resourceEffects = new Dictionary<string, Dictionary<EffectType, EffectLink>>();

        private EffectsController _fxController;

        public void SetFxController(EffectsController fxController)
        {
            _fxController = fxController;
        }

        protected virtual void Awake()
        {
            // Builds the lookup; for a repeated resource the first entry wins, as does the first
            // link for each effect type within it.
            foreach (var resourceLink in _resourceEffectLinks)
            {
                if (!_resourceEffects.ContainsKey(resourceLink.Resource))
                {
                    var effects = new Dictionary<EffectType, EffectLink>();
                    _resourceEffects.Add(resourceLink.Resource, effects);
                    foreach (var effectLink in resourceLink.Link)
                    {
                        if (!effects.ContainsKey(effectLink.EffectType))
                        {
                            // Stores a fresh EffectLink carrying the prefab name rather than the
                            // serialised entry itself.
                            effects[effectLink.EffectType] = new EffectLink(effectLink.EffectType, effectLink.EffectPrefabName.Name, effectLink.EffectPoint);
                        }
                    }
                }
            }
        }

        protected virtual void OnDestroy()
        {
            // Destroys every effect at each configured attach point before dropping the lookup.
            if (_fxController != null && _resourceEffects != null)
            {
                foreach (var effectKVP in _resourceEffects)
                {
                    foreach (var resourceEffect in effectKVP.Value)
                    {
                        if ((resourceEffect.Value != null) && (resourceEffect.Value.EffectPoint != null))
                        {
                            _fxController.DestroyEffect(resourceEffect.Value.EffectPoint.transform, resourceEffect.Key);
                        }
                    }
                }
                _fxController = null;
            }
            _resourceEffects = null;
        }

        private EffectLink GetEffectLink(EffectType type, string resType)
        {
            if (resType != null && _resourceEffects.ContainsKey(resType) && _resourceEffects[resType].ContainsKey(type))
            {
                return _resourceEffects[resType][type];
            }

            // A null resource type or a missing entry logs an error and yields null, which callers
            // turn into a null prefab name or parent.
            Tracer.LogError("Can't get effect link for type: " + type + " and resType: " + resType + ". Effects.length = " + _resourceEffects.Count, TagType.Error);
            return null;
        }

        public IEnumerator<string> ResourceEnumerator { get; private set; }

        public bool HasEffect(EffectType type, IEnumerable<string> resTypes)
        {
            var result = false;
            if (_fxController != null && resTypes != null)
            {
                ResourceEnumerator = resTypes.GetEnumerator();
                while (ResourceEnumerator.MoveNext())
                {
                    // True if any resource has the effect: for wood and iron where only wood's
                    // attach point holds one, the result is true.
                    result |= _fxController.HasEffect(GetParent(type), type);
                }
            }
            return result;
        }

        public void CreateEffect(EffectType type, IEnumerable<string> resTypes, Action<GameObject> callback = null)
        {
            if (_fxController == null || resTypes == null)
            {
                return;
            }
            ResourceEnumerator = resTypes.GetEnumerator();
            while (ResourceEnumerator.MoveNext())
            {
                // Passes itself as the data provider once per resource, so prefab and parent are
                // taken for the resource the enumerator is on.
                _fxController.CreateEffect(this, type, callback);
            }
        }

        public void DestroyEffect(EffectType type, IEnumerable<string> resTypes)
        {
            if (_fxController == null)
            {
                return;
            }
            ResourceEnumerator = resTypes.GetEnumerator();
            while (ResourceEnumerator.MoveNext())
            {
                _fxController.DestroyEffect(GetParent(type), type);
            }
        }

        public string GetPrefabName(EffectType type)
        {
            EffectLink link = GetEffectLink(type, ResourceEnumerator.Current);
            return link == null ? null : link.EffectPrefabName.Name;
        }

        public Transform GetParent(EffectType type)
        {
            string resource = null;
            try
            {
                // If reading Current throws, the enumerator is rewound and the first resource is
                // used instead.
                resource = ResourceEnumerator.Current;
            }
            catch (Exception)
            {
                ResourceEnumerator.Reset();
                ResourceEnumerator.MoveNext();
                resource = ResourceEnumerator.Current;
            }
            EffectLink link = GetEffectLink(type, resource);
            return link == null ? null : link.EffectPoint.transform;
        }

        public static void PlayGrabResourceGuiEffect(GameObject go, string resourceType, int amount)
        {
            // Captures the world position before the object is reparented under the top canvas.
            var worldPosition = go.transform.position;

            var topCanvas = UnityEngine.Object.FindObjectOfType<TopCanvas>();

            // Without a TopCanvas in the scene nothing is shown or moved.
            if (topCanvas != null)
            {
                var component = go.GetComponent<GrabResourceGuiEffect>();
                component.transform.InitializeParent(topCanvas.transform);
                component.Init(resourceType, "+" + amount);
                // World position goes to viewport space (0 to 1) and is scaled by canvas size:
                // viewport (0.5, 0.25) on a 1920 by 1080 canvas gives (960, 270).
                var viewportPosition = (Vector2)CameraManager.Instance.ActiveCamera.WorldToViewportPoint(worldPosition);
                viewportPosition.Scale(topCanvas.CanvasRect.size);
                (component.transform as RectTransform).anchoredPosition = viewportPosition;
            }
        }
    }
}
