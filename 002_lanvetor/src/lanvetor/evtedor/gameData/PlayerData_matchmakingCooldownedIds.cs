/*
 * Holds two string arrays, mine and opponent, read from a dynamic object at construction and
 * replaced later through Dispatch, which raises mineChanged or opponentChanged after each
 * replacement. Either array stays null until a field or an update supplies one. The properties
 * only read the arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_matchmakingCooldownedIds : global::lanvetor.IDispatcher
	{
		#region Constructor
		public PlayerData_matchmakingCooldownedIds(object value)
		{
			unchecked {
				#line default
				// A missing "mine" field leaves _mine null. The loop copies from the last index
				// down to zero, so an empty source array gives an empty string[] rather than null.
				bool t = global::haxe.root.Reflect.hasField(value, "mine");
				if (t) {
					global::haxe.root.Array a = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "mine", 1214008979, true)) );
					int l = a.length;
					string[] a1 = new string[l];
					while ((l > 0)) {
						l = (l - 1);
						a1[l] = global::haxe.lang.Runtime.toString(a.__get(l));
					}
					_mine = a1;
				}
				// Same copy for "opponent", done whether or not "mine" was present.
				bool t1 = global::haxe.root.Reflect.hasField(value, "opponent");
				if (t1) {
					global::haxe.root.Array b = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "opponent", 2025372061, true)) );
					int l1 = b.length;
					string[] a2 = new string[l1];
					while ((l1 > 0)) {
						l1 = (l1 - 1);
						a2[l1] = global::haxe.lang.Runtime.toString(b.__get(l1));
					}
					_opponent = a2;
				}
			}
		}
		
		#endregion
		
		#region Events
		public event System.Action<string[]> opponentChanged;
		
		public event System.Action<string[]> mineChanged;
		
		#endregion
		
		#region Properties
		public string[] opponent {
			get { return this._get_opponent(); }
		}
		
		public string[] mine {
			get { return this._get_mine(); }
		}
		#endregion
		
		#region Methods
		protected string[] _get_mine() {
			unchecked {
				#line default
				return this._mine;
			}
		}
		
		protected string[] _get_opponent() {
			unchecked {
				#line default
				return this._opponent;
			}
		}
		
		/// <summary>
		/// Pops one path segment. A known name with nothing beneath it replaces that array, fires
		/// its event and returns true. A known name with deeper segments throws. Any other name is
		/// pushed back and false is returned, leaving the stack as it came in. An empty stack makes
		/// Pop throw.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				#line default
				string head = path.Pop();
				bool tail = ( path.Count > 0 );
				switch (head) {
					case "mine": {
						if (! ( tail )) {
							string[] a;
							// A value that is not a haxe Array fails this cast. A null value sets
							// _mine to null, and the event still fires with null.
							global::haxe.root.Array i = ((global::haxe.root.Array) (value) );
							if (object.ReferenceEquals(i, null)) {
								a = null;
							}
							 else {
								int l = i.length;
								string[] a1 = new string[l];
								while ((l > 0)) {
									l = (l - 1);
									a1[l] = global::haxe.lang.Runtime.toString(i.__get(l));
								}
								a = a1;
							}
							this._mine = a;
							// The handler is copied to a local first, so the null check and the
							// call see the same delegate.
							global::System.Action<string[]> mineChanged = this.mineChanged;
							if (( mineChanged != null )) {
								mineChanged(this._mine);
							}
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: mine");
						}
						break;
					}
					
					
					case "opponent": {
						if (! ( tail )) {
							string[] b;
							global::haxe.root.Array j = ((global::haxe.root.Array) (value) );
							if (object.ReferenceEquals(j, null)) {
								b = null;
							}
							 else {
								int l1 = j.length;
								string[] a2 = new string[l1];
								while ((l1 > 0)) {
									l1 = (l1 - 1);
									a2[l1] = global::haxe.lang.Runtime.toString(j.__get(l1));
								}
								b = a2;
							}
							this._opponent = b;
							global::System.Action<string[]> opponentChanged = this.opponentChanged;
							if (( opponentChanged != null )) {
								opponentChanged(this._opponent);
							}
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: opponent");
						}
						break;
					}
					
					
					default: {
						path.Push(head);
						return false;
					}
					
				}
				return true;
			}
		}
		#endregion
		
		#region Fields
		protected string[] _mine;
		protected string[] _opponent;
		
		private static global::System.Collections.Generic.Dictionary<string, int> km;
		#endregion
		
	}
}
