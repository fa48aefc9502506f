/*
 * Holds two kinds of reward entries: one with a definition id and a level, one with a definition
 * id and an amount. Each is built from a dynamic object by reading named fields through the Haxe
 * runtime, and is changed afterwards only through Dispatch. Dispatch pops the next name off a path
 * stack. If that name is one of its fields and no segments remain, it stores the converted value
 * and raises that field's change event with the new value. An unknown name is pushed back and
 * false is returned, leaving the stack unchanged so a caller can try another target.
 */
using System;
using System.Collections.Generic;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BattleRewardAtStake_heroCellReward_abilities : global::lanvetor.IDispatcher {
		
		/// <summary>
		/// Reads "defId" as a string and "level" as a number, then casts the number to int, so a
		/// value such as 3.7 is stored as 3.
		/// </summary>
		public BattleRewardAtStake_heroCellReward_abilities(object value) {
			this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
		}
		
		
		protected string _defId;
		
		protected int _level;
		
		public int level {
			get {
				return this._get_level();
			}
		}
		
		
		protected int _get_level() {
			return this._level;
		}
		
		
		public string defId {
			get {
				return this._get_defId();
			}
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		public event global::System.Action<int> levelChanged;
		
		private static global::System.Collections.Generic.Dictionary<string, int> __hx_string_to_id_BattleRewardAtStake_heroCellReward_abilities__;
		
		public event global::System.Action<string> defIdChanged;
		
		/// <summary>
		/// The return value tells the caller whether this object consumed the top path segment:
		/// true after a field was set, false when the name is not one of its fields.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string _g = path.Pop();
			// True when deeper segments remain below this name; a plain field cannot take a nested
			// path, so that case throws instead of setting anything.
			bool _g1 = (path.Count > 0);
			switch (_g) {
				case "defId":
				{
					if (! _g1) {
						this._defId = global::haxe.lang.Runtime.toString(value);
						// The handler is copied into a local before the null check, so the check
						// and the call use the same delegate.
						global::System.Action<string> _g2 = this.defIdChanged;
						if (( _g2 != null )) {
							_g2(this._defId);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: defId");
					}
					
					break;
				}
				
				
				case "level":
				{
					if (! _g1) {
						this._level = global::haxe.lang.Runtime.toInt(value);
						global::System.Action<int> _g2 = this.levelChanged;
						if (( _g2 != null )) {
							_g2(this._level);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: level");
					}
					
					break;
				}
				
				
				default:
				{
					// Restoring the popped name keeps the path whole for whatever dispatcher
					// handles it next.
					path.Push(_g);
					return false;
				}
				
			}
			
			return true;
		}
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleRewardAtStake_heroCellReward_parts : global::lanvetor.IDispatcher {
		
		/// <summary>
		/// Same pattern as the abilities entry, reading "amount" as a cast int and "defId" as a
		/// string.
		/// </summary>
		public BattleRewardAtStake_heroCellReward_parts(object value) {
			this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
			this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
		}
		
		
		protected int _amount;
		
		public string defId {
			get {
				return this._get_defId();
			}
		}
		
		
		public int amount {
			get {
				return this._get_amount();
			}
		}
		
		
		protected int _get_amount() {
			return this._amount;
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		public event global::System.Action<string> defIdChanged;
		
		protected string _defId;
		
		private static global::System.Collections.Generic.Dictionary<string, int> __hx_string_to_id_BattleRewardAtStake_heroCellReward_parts__;
		
		public event global::System.Action<int> amountChanged;
		
		/// <summary>
		/// Works the same way as the abilities Dispatch: for example, a path holding only "amount"
		/// with value 5 sets amount to 5, fires amountChanged(5) and returns true.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string _g = path.Pop();
			bool _g1 = (path.Count > 0);
			switch (_g) {
				case "amount":
				{
					if (! _g1) {
						this._amount = global::haxe.lang.Runtime.toInt(value);
						global::System.Action<int> _g2 = this.amountChanged;
						if (( _g2 != null )) {
							_g2(this._amount);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: amount");
					}
					
					break;
				}
				
				
				case "defId":
				{
					if (! _g1) {
						this._defId = global::haxe.lang.Runtime.toString(value);
						global::System.Action<string> _g2 = this.defIdChanged;
						if (( _g2 != null )) {
							_g2(this._defId);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: defId");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(_g);
					return false;
				}
				
			}
			
			return true;
		}
	}
}
