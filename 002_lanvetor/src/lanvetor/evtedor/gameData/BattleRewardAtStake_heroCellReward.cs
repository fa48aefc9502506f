/*
 * Wraps an optional hero cell reward made of two nested parts, abilities and parts, each read from
 * the source only if present. Dispatch either replaces one part as a new instance, raising its
 * event, or forwards the remaining path into that part's own Dispatch. Unknown keys are pushed
 * back and reported as unhandled.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BattleRewardAtStake_heroCellReward : IDispatcher {
		protected BattleRewardAtStake_heroCellReward_abilities _abilities;

		protected BattleRewardAtStake_heroCellReward_parts _parts;

		/// <summary>
		/// Either part may be missing, in which case its field stays null.
		/// </summary>
		public BattleRewardAtStake_heroCellReward (object value) : base() {
			if (global::haxe.root.Reflect.hasField(value, "abilities")) {
				this._abilities = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_heroCellReward_abilities(global::haxe.lang.Runtime.getField(value, "abilities", 1370543240, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "parts")) {
				this._parts = new global::lanvetor.evtedor.gameData.BattleRewardAtStake_heroCellReward_parts(global::haxe.lang.Runtime.getField(value, "parts", 1029017888, true));
			}
			
		}
		
		
		public event Action<BattleRewardAtStake_heroCellReward_parts> partsChanged;
		public event Action<BattleRewardAtStake_heroCellReward_abilities> abilitiesChanged;
		
		public BattleRewardAtStake_heroCellReward_parts parts { get {
			return _get_parts();
		}}
		
		public BattleRewardAtStake_heroCellReward_abilities abilities { get {
			return _get_abilities();
		}}

		protected BattleRewardAtStake_heroCellReward_abilities _get_abilities () {
			return this._abilities;
		}


		protected BattleRewardAtStake_heroCellReward_parts _get_parts () {
			return this._parts;
		}

		public virtual bool Dispatch (Stack<string> path, object value) {
			string key = ((string) path.Pop() );
			bool isFinal = path.Count > 0;
			switch (key) {
				case "abilities":{
					if ( ! ( isFinal ) ) {
						// A null value clears abilities, and handlers receive null.
						this._abilities = (value == null) ? ((BattleRewardAtStake_heroCellReward_abilities) null ) : new global::lanvetor.evtedor.gameData.BattleRewardAtStake_heroCellReward_abilities(value);
						if (this.abilitiesChanged != null) {
							this.abilitiesChanged(this._abilities);
						}
					}
					 else {
						// Forwarding needs abilities to be non-null, so a deeper path into a
						// cleared part fails here.
						this.abilities.Dispatch(path, value);
					}
					break;
				}
				
				case "parts":{
					if ( ! ( isFinal ) ) {
						this._parts = (value == null) ? ((BattleRewardAtStake_heroCellReward_parts) null ) : new global::lanvetor.evtedor.gameData.BattleRewardAtStake_heroCellReward_parts(value);
						if (this.partsChanged != null) {
							this.partsChanged(this._parts);
						}
					}
					 else {
						// The same precondition holds for parts: it must exist before a deeper
						// path is applied.
						this.parts.Dispatch(path, value);
					}
					break;
				}
				
				default:{
					// Restores the key so the caller's stack is unchanged when it gets false.
					path.Push(key);
					return false;
				}
				
			}
			return true;
		}
	}
}
