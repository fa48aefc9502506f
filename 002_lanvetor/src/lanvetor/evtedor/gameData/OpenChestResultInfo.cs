/*
 * Holds the result of opening a chest: a chest string and an array of OpenChestResult entries,
 * both read from a dynamic object when the object is built. Later changes arrive through Dispatch
 * as a stack of path keys plus a new value. A matching top key replaces that field and then raises
 * its Changed event with the new value. An unknown key is pushed back and reported as unhandled.
 * Neither field accepts a deeper path, so single entries of result are never updated in place.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OpenChestResultInfo : global::lanvetor.IDispatcher {
		protected string _chest;
		protected global::lanvetor.evtedor.gameData.OpenChestResult[] _result;
		
		public OpenChestResultInfo(object value) {
			unchecked {
			this._chest = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			global::haxe.root.Array _value = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "result", 142895325, true)) );
			int _g1 = _value.length;
			global::lanvetor.evtedor.gameData.OpenChestResult[] _g = new global::lanvetor.evtedor.gameData.OpenChestResult[_g1];
			// The array fills from its last index down. For length 3 the test sees 3, 2 and 1, and
			// the body uses i = 2, 1 and 0, so each element keeps its position. An empty source
			// gives an empty array.
			while (((_g1)--) > 0) {
				int i = _g1;
				_g[i] = new global::lanvetor.evtedor.gameData.OpenChestResult(_value.__get(i));
			}
			
			this._result = _g;
			}
		}
		
		
		public event System.Action<global::lanvetor.evtedor.gameData.OpenChestResult[]> resultChanged;
		protected global::lanvetor.evtedor.gameData.OpenChestResult[] _get_result() {
			return this._result;
		}
		
		
		public global::lanvetor.evtedor.gameData.OpenChestResult[] result {
			get { return this._get_result(); }
		}

		
		public event System.Action<System.String> chestChanged;
		protected string _get_chest() {
			return this._chest;
		}
		
		
		public string chest {
			get { return this._get_chest(); }
		}

		
		public virtual  bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
			string head = path.Pop();
			// tail is true when more segments lie below head. Both fields here are leaves and
			// reject that by throwing.
			bool tail = path.Count > 0;
			switch (head) {
				case "chest":
				{
					if (tail) {
						throw new global::System.Exception("Invalid change dispatch: chest");
					}
					
					this._chest = global::haxe.lang.Runtime.toString(value);
					if (this.chestChanged != null) {
						this.chestChanged(this._chest);
					}
					
					
					break;
				}
				
				
				case "result":
				{
					if (tail) {
						throw new global::System.Exception("Invalid change dispatch: result");
					}
					
					global::haxe.root.Array _value = ((global::haxe.root.Array) (value) );
					int _g1 = _value.length;
					global::lanvetor.evtedor.gameData.OpenChestResult[] _g = new global::lanvetor.evtedor.gameData.OpenChestResult[_g1];
					while (((_g1)--) > 0) {
						int i = _g1;
						_g[i] = new global::lanvetor.evtedor.gameData.OpenChestResult(_value.__get(i));
					}
					
					// The old array is replaced whole, never merged, so a caller still holding it
					// keeps the previous entries.
					this._result = _g;
					if (this.resultChanged != null) {
						this.resultChanged(this._result);
					}
					
					
					break;
				}
				
				
				default:
				{
					// Pushing the key back leaves path as it was on entry, so a caller that gets
					// false can route the path elsewhere.
					path.Push(head);
					return false;
				}
				
			}
			
			return true;
			}
		}

	}
}
