/*
 * Represents one consumable reward entry, with a count, a string id and a random value, read from
 * a dynamic object. Dispatch replaces one field at a time and raises that field's change event.
 * All three fields are required on input, and none can be nested into, so a longer path throws.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BattleRewardAtStake_consumables_element : IDispatcher {
		protected int _count;

		protected string _id;

		protected int _random;

		public BattleRewardAtStake_consumables_element (object value) : base() {
			// The field is read as a double and cast to int, which truncates toward zero: 2.9
			// becomes 2.
			this._count = ((int) global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true) );
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			// Read and truncated the same way as count.
			this._random = ((int) global::haxe.lang.Runtime.getField_f(value, "random", 932127235, true) );
		}
		
		
		public event Action<int> randomChanged;
		public event Action<string> idChanged;
		public event Action<int> countChanged;
		
		public int random { get {
			return _get_random();
		}}
		
		public string id { get {
			return _get_id();
		}}
		
		public int count { get {
			return _get_count();
		}}

		protected int _get_count () {
			return this._count;
		}


		protected string _get_id () {
			return this._id;
		}


		protected int _get_random () {
			return this._random;
		}

		/// <summary>
		/// Pops one segment; isFinal is true when segments remain, so only a single-segment path
		/// can change a field here.
		/// </summary>
		public virtual bool Dispatch (Stack<string> path, object value) {
			string key = ((string) path.Pop() );
			bool isFinal = path.Count > 0;
			switch (key) {
				case "count":{
					if ( ! ( isFinal ) ) {
						// There is no null branch, so the value goes straight into the runtime int
						// conversion.
						this._count = ((int) global::haxe.lang.Runtime.toInt(value) );
						if (this.countChanged != null) {
							this.countChanged(this._count);
						}
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: count");
					}
					break;
				}
				
				case "id":{
					if ( ! ( isFinal ) ) {
						// toString is applied to the raw value, so non-string values are stored as
						// their text form.
						this._id = global::haxe.lang.Runtime.toString(value);
						if (this.idChanged != null) {
							this.idChanged(this._id);
						}
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					break;
				}
				
				case "random":{
					if ( ! ( isFinal ) ) {
						this._random = ((int) global::haxe.lang.Runtime.toInt(value) );
						if (this.randomChanged != null) {
							this.randomChanged(this._random);
						}
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: random");
					}
					break;
				}
				
				default:{
					// An unknown key is pushed back and false is returned, leaving the path as it
					// was received.
					path.Push(key);
					return false;
				}
				
			}
			return true;
		}
	}
}
