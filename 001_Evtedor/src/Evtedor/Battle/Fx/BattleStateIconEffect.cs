/*
 * Shows or hides a buff icon on a unit or a map item. Init parses the target id and an apply flag
 * from the arguments. It then calls SetBuffState with the serialized buff id and texture on
 * whichever of the two dictionaries holds that id. StartEffect deactivates the effect object at
 * once, so all visible work happens on the target.
 */
using System.Collections.Generic;
using Elravan.Log;
using Evtedor.Battle.View;
using UnityEngine;

namespace Evtedor.Battle.Fx {
	public class BattleStateIconEffect : BattleEffect {
		#region SerializedFields
		[SerializeField]
		private string _buffId;
		[SerializeField]
		private Texture _icon;
		#endregion

		#region Fields
		Dictionary<int, MapItem> _mapItems;
		Dictionary<int, UnitView> _units;
		#endregion

		#region Conctruct
		#endregion

		#region Interface
		#endregion

		#region Implementation
		#endregion

		public override void SetMapItems(Dictionary<int, MapItem> mapItems) {
			_mapItems = mapItems;
		}

		public override void SetUnits(Dictionary<int, UnitView> units) {
			_units = units;
		}

		public override void Init(evtedor.battle.State state, haxe.root.Array args, evtedor.battle.actions.Action def) {
			// first argument is id of item that got icon state effect
			// second apply
			// everything else irrelevant
			if (args.length < 2) {
				Tracer.LogError("Not enough arguments " + args.length, TagType.BATTLE);
			}
			int id;
			// If the id does not parse, nothing is updated.
			if (!int.TryParse(args[0].ToString(), out id)){
				Tracer.LogError(string.Format("Unknown id {0} of item. MapItems: {1}, units: {2}", args[0], _mapItems, _units), TagType.BATTLE);
				return;
			}
			bool apply;
			// On a failed parse apply stays false, and SetBuffState is still called with false.
			if (!bool.TryParse(args[1].ToString(), out apply)){
				Tracer.LogError(string.Format("Unknown apply flag {0} of item. MapItems: {1}, units: {2}", args[1], _mapItems, _units), TagType.BATTLE);
			}

			// The same id can match both a unit and a map item, and both are updated.
			if (_units != null && _units.ContainsKey(id)) {
				UnitView uv = _units[id];
				if (uv != null) {
					uv.SetBuffState(_buffId, _icon, apply);
				}
			}
			if (_mapItems != null && _mapItems.ContainsKey(id)) {
				var mi = _mapItems[id];
				if (mi != null) {
					mi.SetBuffState(_buffId, _icon, apply);
				}
			}
		}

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
