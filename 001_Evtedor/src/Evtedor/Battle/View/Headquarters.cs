/*
 * Spawns visual effects for a headquarters map object. CreateEffect looks up the prefab name for
 * an effect type in ViewData and loads the prefab asynchronously through ResourceStorage. The
 * callback instantiates it under the effect point linked to that type, or under the object itself
 * when no link exists. The resource handle is kept in a field and disposed in OnDestroy.
 */
using Elravan.Log;
using Elravan.Resources;
using Elravan.Common.Resources;
using Evtedor.Fx;
using UnityEngine;

namespace Evtedor.Battle.View
{
	public class Headquarters : MapItem
	{
		public Headquarters()
		{
		}

		protected void CreateEffect(EffectType effect)
		{
			string prefabName = ViewData.GetPrefabName(effect);
			if (string.IsNullOrEmpty(prefabName))
			{
				Tracer.LogWarning(string.Concat(new object[]
				{
                    "No settings for ",
                    effect,
                    " in ",
                    base.gameObject!=null?base.gameObject.name:null
			    }), TagType.VIEW);
				return;
			}
            // The handle is stored so that OnDestroy can dispose it.
            _resource = ResourceStorage.Instance.Get<GameObject>(prefabName);
            _resource.GetAsset(delegate(GameObject go)
			{
				if (go == null)
				{
					Tracer.LogWarning("Prefab " + prefabName + " for effect " + effect + " is not loaded", TagType.VIEW);
					return;
				}
				CreateEffect(go, effect);
				return;
			});
		}

		private void CreateEffect(GameObject prefab, EffectType type)
		{
			if (prefab != null)
			{
                // Type is looked up in ViewData.Links; an effect type without a link falls back to
                // this object's own transform.
                GameObjectExtensions.InstantiateInParent<GameObject>(prefab, ViewData.Links.ContainsKey(type) ? ViewData.Links[type].EffectPoint.transform : base.transform, false);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
            if (_resource!=null)
            {
                _resource.Dispose();
                _resource = null;
            }
		}

        private IResource<GameObject> _resource;
	}
}
