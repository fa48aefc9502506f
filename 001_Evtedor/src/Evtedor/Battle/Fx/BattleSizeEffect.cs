/*
 * Turns a size-state event on a battle unit or map item into a visual change. Subclasses supply
 * one handler per target. Init parses an id and an apply flag from the arguments and looks the id
 * up in the unit and map item dictionaries, which must be set first through SetUnits and
 * SetMapItems. It then calls the matching handler with the serialized prefab and material. Map
 * items get a building prefab chosen by their real size. The effect object itself deactivates as
 * soon as it starts.
 */
using System;
using System.Collections.Generic;
using Evtedor.Battle.View;
using UnityEngine;

namespace Evtedor.Battle.Fx {
	public abstract class BattleSizeEffect : BattleEffect {
		/// <summary>
		/// Receives the prefab to show, the shared extra material and the parsed apply flag.
		/// </summary>
		protected delegate void EffectHandler(GameObject effectPrefab, Material extraMaterial, bool apply);

		#region SerializedFields
		[SerializeField]
		private Material _material;
		[SerializeField]
		private GameObject _unitEffect;
		[SerializeField]
		private GameObject[] _buildingEffects;
		#endregion

		#region Fields
		Dictionary<int, MapItem> _mapItems;
		Dictionary<int, UnitView> _units;
		#endregion

		#region Conctruct

		protected abstract EffectHandler GetUnitHandler(UnitView unit);
		protected abstract EffectHandler GetMapItemHandler(MapItem mapItem);
		#endregion

		#region Interface
		#endregion

		#region Implementation
		/// <summary>
		/// Size 1 maps to index 0. Sizes past the array end clamp to the last entry, so with 3
		/// prefabs a size of 5 returns index 2. A size of 0 or less throws.
		/// </summary>
		private GameObject GetBuildingEffect(int size) {
			if (size <= 0) {
				throw new IndexOutOfRangeException("Size should be more than 0 and less than " + (_buildingEffects.Length + 1));
			}
			if (size > _buildingEffects.Length) {
				return _buildingEffects[_buildingEffects.Length - 1];
			}
			return _buildingEffects[size - 1];
		}
		#endregion

		public override void SetMapItems(Dictionary<int, MapItem> mapItems) {
			_mapItems = mapItems;
		}

		public override void SetUnits(Dictionary<int, UnitView> units) {
			_units = units;
		}

		public override void Init(evtedor.battle.State state, haxe.root.Array args, evtedor.battle.actions.Action def) {
			// first argument is id of item that got size state effect
			// second apply
			// everything else irrelevant
			if (args.length < 2) {
				Elravan.Log.Tracer.LogError("Not enough arguments " + args.length, Elravan.Log.TagType.BATTLE);
			}
			int id = -1;
			// If the id does not parse, Init returns before any handler runs.
			if (!Int32.TryParse(args[0].ToString(), out id)){
				Elravan.Log.Tracer.LogError(string.Format("Unknown id {0} of item. MapItems: {1}, units: {2}", args[0], _mapItems, _units), Elravan.Log.TagType.BATTLE);
				return;
			}
			bool apply;
			// On a failed parse TryParse leaves apply as false, and execution continues, so
			// handlers still receive false.
			if (!Boolean.TryParse(args[1].ToString(), out apply)){
				Elravan.Log.Tracer.LogError(string.Format("Unknown apply flag {0} of item. MapItems: {1}, units: {2}", args[1], _mapItems, _units), Elravan.Log.TagType.BATTLE);
			}

			// An id found in both dictionaries gets both the unit handler and the map item
			// handler.
			if (_units != null && _units.ContainsKey(id)) {
				UnitView uv = _units[id];
				if (uv != null) {
					var handler = GetUnitHandler(uv);
					handler(_unitEffect, _material, apply);
				}
			}
			if (_mapItems != null && _mapItems.ContainsKey(id) && _mapItems[id] != null) {
				var mi = _mapItems[id];
				var handler = GetMapItemHandler(mi);
				if (mi.Definition != null && handler != null) {
					handler(GetBuildingEffect(mi.Definition.getRealSize()), _material, apply);
				}
			}
		}

		/// <summary>
		/// The handlers already ran in Init, so starting only runs the base logic and then shuts
		/// the object down.
		/// </summary>
		public override void StartEffect() {
			base.StartEffect();
			StopEffect();
		}

		public override void StopEffect() {
			base.StopEffect();
			gameObject.SetActive(false);
		}
    }
}
