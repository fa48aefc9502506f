/*
 * Mirrors the outcome of adding hero parts: an amount, an optional definition id, an optional hero
 * id and a nested result holding two flags. It is built from a raw record and then kept current
 * through Dispatch, which applies a change to one named field and raises that field's event. The
 * nested result is treated as a single value and is replaced whole rather than updated inside.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class AddHeroPartsClientResult : global::lanvetor.IDispatcher {
		public event global::System.Action<int> amountChanged;
		
		public event global::System.Action<string> defIdChanged;
		
		public event global::System.Action<int?> heroIdChanged;
		
		/// <summary>
		/// This event receives the new result object each time the whole result is replaced.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.gameData.AddHeroPartsClientResult_result> resultChanged;
		
		public AddHeroPartsClientResult(object value) {
			this._amount = ((int)(global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)));
			if (global::haxe.root.Reflect.hasField(value, "defId")) {
				this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroId")) {
				this._heroId = ((int?)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "heroId", 138734197, true))));
			}
			
			// result is required, so the record must include it even when the optional fields are
			// missing.
			this._result = new global::lanvetor.evtedor.gameData.AddHeroPartsClientResult_result(global::haxe.lang.Runtime.getField(value, "result", 142895325, true));
		}
		
		
		protected int _amount;
		
		public int amount {
			get {
				return this._get_amount();
			}
		}
		
		
		protected int _get_amount() {
			return this._amount;
		}
		
		
		protected string _defId;
		
		public string defId {
			get {
				return this._get_defId();
			}
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		protected int? _heroId;
		
		public int? heroId {
			get {
				return this._get_heroId();
			}
		}
		
		
		protected int? _get_heroId() {
			return this._heroId;
		}
		
		
		protected global::lanvetor.evtedor.gameData.AddHeroPartsClientResult_result _result;
		
		public global::lanvetor.evtedor.gameData.AddHeroPartsClientResult_result result {
			get {
				return this._get_result();
			}
		}
		
		
		protected global::lanvetor.evtedor.gameData.AddHeroPartsClientResult_result _get_result() {
			return this._result;
		}
		
		
		/// <summary>
		/// Pops one segment and handles it as a leaf: path amount with value 3 sets amount to 3 and
		/// raises amountChanged. A deeper path such as result then addedHero throws instead of
		/// reaching the nested object. Unknown names are pushed back and false is returned; a
		/// handled change returns true.
		/// </summary>
		virtual public bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string target = path.Pop();
			bool next = (path.Count > 0);
			switch (target) {
				case "amount":
				{
					if ((next != true)) {
						this._amount = global::haxe.lang.Runtime.toInt(value);
						if ((this.amountChanged != null)) {
							this.amountChanged(this._amount);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: amount");
					}
					
					break;
				}
				
				
				case "defId":
				{
					if ((next != true)) {
						// A null value sets defId to null; anything else is converted to a string.
						this._defId = ((value == null)) ? default(string) : global::haxe.lang.Runtime.toString(value);
						if ((this.defIdChanged != null)) {
							this.defIdChanged(this._defId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: defId");
					}
					
					break;
				}
				
				
				case "heroId":
				{
					if ((next != true)) {
						this._heroId = ((value == null)) ? default(int?) : ((int?)(global::haxe.lang.Runtime.toInt(value)));
						if ((this.heroIdChanged != null)) {
							this.heroIdChanged(this._heroId);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: heroId");
					}
					
					break;
				}
				
				
				case "result":
				{
					if ((next != true)) {
						// A fresh result object replaces the old one, so handlers subscribed to
						// the old object's events are not carried over to it.
						this._result = new global::lanvetor.evtedor.gameData.AddHeroPartsClientResult_result(value);
						if ((this.resultChanged != null)) {
							this.resultChanged(this._result);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: result");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(target);
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
}
