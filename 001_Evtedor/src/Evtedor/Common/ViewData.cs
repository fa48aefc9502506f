/*
 * Holds the view settings of a map item and attaches its ground plane. SetTerrainType builds the
 * ground plane resource id from a template, LoadTerrain loads that resource and instantiates it,
 * and UpdatePlane parents the plane, remaps its shadow UVs and applies a marker state that may
 * have been set before the plane existed. Effect links set in the inspector become a lookup by
 * effect type on first use, and GetPrefabName reads that lookup. OnDestroy releases a pending
 * terrain resource and the battle audio.
 */
using System.Collections.Generic;
using Elravan.Resources;
using Elravan.Resources.Common;
using Evtedor.Battle.View;
using Evtedor.Fx;
using Evtedor.Views.Behaviours;
using UnityEngine;
using Elravan.Common.Resources;

namespace Evtedor.Common
{
	public class ViewData : PreviewData
	{
		/// <summary>
		/// Both placeholders are replaced as plain text, and {size} occurs twice, so type "Forest"
		/// with an inherited _size of 3 gives "ForestPlace3x3".
		/// </summary>
		[SerializeField] private string _planeIdBase = "{type}Place{size}x{size}";
		[SerializeField] private Vector4 _shadowUV;
		[SerializeField] private Vector4 _shadowUVDestroyed;
		[SerializeField] private Vector3 _bottomGuiAnchor;
		[SerializeField] private Vector3 _topGuiAnchor;
		[SerializeField] private List<Effects.EffectLink> _effects;

		public BattleAudio BattleAudio;

		private string _groundPlaneId;
		private MapItemGroundBase _groundPlane;
		/// <summary>
		/// Holds a marker visibility requested while no ground plane exists; UpdatePlane applies it
		/// once a plane is attached.
		/// </summary>
		private bool _defaultUpgradableMarkerStatus = false;
		private Dictionary<EffectType, Effects.EffectLink> _links;
		private IResource<Object> _resource;

		private MaterialPropertyBlock _propBlock;

		public Dictionary<EffectType, Effects.EffectLink> Links
		{
			get
			{
				if (_links == null)
					SetUpEffects();
				return _links;
			}
		}

		public GameObject GroundPlane { get { return _groundPlane != null ? _groundPlane.gameObject : null; } }
		public Vector3 BottomGuiAnchor { get { return _bottomGuiAnchor; } }
		public Vector3 TopGuiAnchor { get { return _topGuiAnchor; } }

		public void SetTerrainType(string type)
		{
			_groundPlaneId = _planeIdBase.Replace("{type}", type);
			_groundPlaneId = _groundPlaneId.Replace("{size}", _size.ToString());
		}

		public void LoadTerrain(System.Action onLoaded)
		{
			// Without an earlier SetTerrainType call there is nothing to load, so the callback
			// runs at once.
			if (string.IsNullOrEmpty(_groundPlaneId))
			{
				if (onLoaded != null)
					onLoaded();
				return;
			}
			_resource = ResourceStorage.Instance.Get<Object>(_groundPlaneId);
			_resource.GetAsset((asset) => {
				OnPlaneLoaded(asset);
				if (onLoaded != null)
					onLoaded();
			});
		}

		private void Start()
		{
			if (_links == null)
			{
				SetUpEffects();
			}
		}

		private void OnDestroy()
		{
			if (_resource != null)
			{
				_resource.Dispose();
			}
			_resource = null;

			if (BattleAudio != null)
			{
				BattleAudio.Dispose();
			}
		}

		/// <summary>
		/// When several links share an effect type, the later one wins. The serialized list is then
		/// replaced by an empty one, so the dictionary is the only copy of the links and cannot be
		/// rebuilt from the list.
		/// </summary>
		private void SetUpEffects()
		{
			if (_links != null)
			{
				return;
			}

			_links = new Dictionary<EffectType, Effects.EffectLink>();
			foreach (var link in _effects)
			{
				if (_links.ContainsKey(link.EffectType))
				{
					_links[link.EffectType] = link;
				}
				else
				{
					_links.Add(link.EffectType, link);
				}
			}

			_effects = new List<Effects.EffectLink>();
		}

		public string GetPrefabName(EffectType effectType)
		{
			if (Links.ContainsKey(effectType))
				return Links[effectType].EffectPrefabName.Name;
			// Effect types without a link give an empty name rather than null.
			return string.Empty;
		}

		private void OnPlaneLoaded(Object planeAsset)
		{
			// The handle is cleared once the asset arrives, so OnDestroy only disposes a load that
			// is still in progress.
			_resource = null;
			if (planeAsset == null)
			{
				return;
			}

			// If the asset is not a GameObject, the as-cast gives null and UpdatePlane returns
			// without attaching anything.
			var go = Instantiate(planeAsset) as GameObject;

			UpdatePlane(go);
		}

		public void UpdatePlane(GameObject groundPlane, bool destroyed = false)
		{
			if (groundPlane == null)
			{
				return;
			}

			_groundPlane = groundPlane.GetComponent<MapItemGroundBase>();
			_groundPlane.transform.parent = transform;
			_groundPlane.transform.localPosition = Vector3.zero;

			// A destroyed plane keeps its mesh UVs unchanged, and CheckActivateUV3 only switches
			// the shader to read UV3.
			if (!destroyed)
				UpdatePlaneShadowUVs();

			CheckActivateUV3(destroyed);

			SetUpgradableMarkerVisible(_defaultUpgradableMarkerStatus);
		}

		private void CheckActivateUV3(bool activate)
		{
			_propBlock = new MaterialPropertyBlock();
            var meshRenderer = _groundPlane.GetComponentInChildren<Renderer>();
            if (meshRenderer != null)
			{
                _propBlock.SetFloat("_UsingUV3", activate ? 1.0f : 0.0f);

                meshRenderer.SetPropertyBlock(_propBlock);
			}
		}

		private void UpdatePlaneShadowUVs()
		{
			// store UVs in mesh renderer, because we can't modify sharedMesh
			var meshRenderer = _groundPlane.GetComponentInChildren<Renderer>();
			if (meshRenderer != null)
			{
				var meshFilter = meshRenderer.GetComponent<MeshFilter>();
				var uvs = meshFilter.mesh.uv2;
				var uvs3 = meshFilter.mesh.uv3;
				// Each rect holds offset x, offset y, scale x and scale y. With _shadowUV (0.25,
				// 0.5, 0.5, 0.5), a uv of (1, 1) becomes (0.75, 1.0) and (0, 0) becomes (0.25,
				// 0.5). UV2 takes the intact rect and UV3 takes the destroyed one.
				for (int i = 0; i < uvs.Length; ++i)
					uvs[i] = new Vector2(_shadowUV.x + uvs[i].x * _shadowUV.z, _shadowUV.y + uvs[i].y * _shadowUV.w);

				meshFilter.mesh.uv2 = uvs;

				for (int i = 0; i < uvs3.Length; ++i)
                    uvs3[i] = new Vector2(_shadowUVDestroyed.x + uvs3[i].x * _shadowUVDestroyed.z, _shadowUVDestroyed.y + uvs3[i].y * _shadowUVDestroyed.w);

                meshFilter.mesh.uv3 = uvs3;

			}
		}

		public void SetUpgradableMarkerVisible(bool visible)
		{
			if (_groundPlane != null)
				_groundPlane.SetUpgradableMarkerVisible(visible);
			else
				_defaultUpgradableMarkerStatus = visible;
		}
	}
}
