/*
 * Holds one member's headhunting state, built from a raw dynamic value and then kept current by
 * path-based change dispatches. The constructor reads six fields; two of them are optional and
 * stay null when absent. It also copies the reward index array into a plain int array. Dispatch
 * pops the top path segment as a field name. With no segments left, it replaces that field and
 * raises the matching event with the new value; a deeper path is forwarded into currentBattle or
 * rejected with an exception. An unknown name is pushed back and false is returned, so callers can
 * try other handlers.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using haxe.root;
	
	public class ClanHeadhuntingMemberData : global::lanvetor.IDispatcher {
		
		protected int _attacksCount;
		
		protected global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData _currentBattle;
		
		/// <summary>
		/// Nullable, so a field that was not sent (null) differs from false.
		/// </summary>
		protected global::System.Nullable<bool> _finalRewardCollected;
		
		protected int _points;
		
		protected int[] _receivedRewardIdxs;
		
		protected string _userId;
		
		public ClanHeadhuntingMemberData(object value) {
			unchecked {
				// getField_f returns a double, which the cast truncates to int, so 3.0 becomes 3.
				this._attacksCount = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "attacksCount", 907949348, true)) );
				// Only present fields are read. A missing currentBattle leaves the field null.
				if (global::haxe.root.Reflect.hasField(((object) (value) ), "currentBattle")) {
					this._currentBattle = new global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData(((object) (global::haxe.lang.Runtime.getField(value, "currentBattle", 960054865, true)) ));
				}
				
				if (global::haxe.root.Reflect.hasField(((object) (value) ), "finalRewardCollected")) {
					this._finalRewardCollected = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(((object) (global::haxe.lang.Runtime.getField(value, "finalRewardCollected", 1847859268, true)) ))) );
				}
				
				this._points = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "points", 1999508003, true)) );
				// The Haxe array is copied element by element, so the stored int[] does not share
				// storage with the source.
				global::haxe.root.Array a = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "receivedRewardIdxs", 1934440742, true)) );
				int b = ((int) (a.@length) );
				int[] c = new int[((int) (b) )];
				// The post-decrement walks the array backwards. With length 3 the test sees 3, 2
				// and 1, filling indices 2, 1 and 0, and stops when it sees 0.
				while (( b-- > 0 )) {
					int result_c = ((int) (global::haxe.lang.Runtime.toInt(((object) (a.__get(b)) ))) );
					c[((int) (b) )] = result_c;
				}
				
				this._receivedRewardIdxs = ((int[]) (c) );
				this._userId = ((string) (global::haxe.lang.Runtime.toString(((object) (global::haxe.lang.Runtime.getField(value, "userId", 1106197254, true)) ))) );
			}
			
		}
		
		
		public event Action<string> userIdChanged;
		
		public event Action<int[]> receivedRewardIdxsChanged;
		
		public event Action<int> pointsChanged;
		
		public event Action<global::System.Nullable<bool>> finalRewardCollectedChanged;
		
		public event Action<global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData> currentBattleChanged;
		
		public event Action<int> attacksCountChanged;
		
		public string userId {
			get {
				return this._get_userId();
			}
			
		}
		
		
		public int[] receivedRewardIdxs {
			get {
				return this._get_receivedRewardIdxs();
			}
			
		}
		
		
		public int points {
			get {
				return this._get_points();
			}
			
		}
		
		
		public global::System.Nullable<bool> finalRewardCollected {
			get {
				return this._get_finalRewardCollected();
			}
			
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData currentBattle {
			get {
				return this._get_currentBattle();
			}
			
		}
		
		
		public int attacksCount {
			get {
				return this._get_attacksCount();
			}
			
		}
		
		
		protected int _get_attacksCount() {
			unchecked {
				return this._attacksCount;
			}
			
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData _get_currentBattle() {
			unchecked {
				return this._currentBattle;
			}
			
		}
		
		
		protected global::System.Nullable<bool> _get_finalRewardCollected() {
			unchecked {
				return this._finalRewardCollected;
			}
			
		}
		
		
		protected int _get_points() {
			unchecked {
				return this._points;
			}
			
		}
		
		
		protected int[] _get_receivedRewardIdxs() {
			unchecked {
				return this._receivedRewardIdxs;
			}
			
		}
		
		
		protected string _get_userId() {
			unchecked {
				return this._userId;
			}
			
		}
		
		
		/// <summary>
		/// Path segments must be pushed so the outermost field name is on top of the stack. The
		/// stack is consumed as dispatch goes down the tree.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string pathHead = path.Pop();
				// This is true when the popped name is not the last segment, meaning the change
				// targets something inside this field.
				bool isPropChange = path.Count > 0;
				switch (pathHead) {
					case "attacksCount":
					{
						if (! isPropChange) {
							this._attacksCount = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.attacksCountChanged != null) {
								this.attacksCountChanged(((int) (this._attacksCount) ));
							}
							
						}
						 else {
							// Integer fields have no inner parts, so a deeper path cannot be
							// applied and is reported by throwing.
							throw new global::System.Exception("Invalid change dispatch: attacksCount");
						}
						
						break;
					}
					
					
					case "currentBattle":
					{
						if (! isPropChange) {
							// A null value clears the battle. Otherwise a fresh
							// ClanHhMemberCurrentBattleData replaces the old one, and handlers
							// attached to the old instance are not moved to the new one.
							this._currentBattle = ( ( value == null ) ? null : new global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData(((object) (value) )) );
							if (this.currentBattleChanged != null) {
								this.currentBattleChanged(((global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData) (this._currentBattle) ));
							}
							
						}
						 else {
							((global::lanvetor.evtedor.clanData.ClanHhMemberCurrentBattleData) (this.currentBattle) ).Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
						}
						
						break;
					}
					
					
					case "finalRewardCollected":
					{
						if (! isPropChange) {
							// A null value becomes an empty Nullable; anything else goes through
							// Runtime.toBool.
							this._finalRewardCollected = ( ( value == null ) ? ((global::System.Nullable<bool>) (default(global::System.Nullable<bool>)) ) : ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(((object) (value) ))) ) );
							if (this.finalRewardCollectedChanged != null) {
								this.finalRewardCollectedChanged(((global::System.Nullable<bool>) (this._finalRewardCollected) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: finalRewardCollected");
						}
						
						break;
					}
					
					
					case "points":
					{
						if (! isPropChange) {
							this._points = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.pointsChanged != null) {
								this.pointsChanged(((int) (this._points) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: points");
						}
						
						break;
					}
					
					
					case "receivedRewardIdxs":
					{
						if (! isPropChange) {
							// Uses the same backward copy as the constructor, and the event
							// receives the new array.
							global::haxe.root.Array c = ((global::haxe.root.Array) (value) );
							int d = ((int) (c.@length) );
							int[] e = new int[((int) (d) )];
							while (( d-- > 0 )) {
								int result_c = ((int) (global::haxe.lang.Runtime.toInt(((object) (c.__get(d)) ))) );
								e[((int) (d) )] = result_c;
							}
							
							this._receivedRewardIdxs = ((int[]) (e) );
							if (this.receivedRewardIdxsChanged != null) {
								this.receivedRewardIdxsChanged(((int[]) (this._receivedRewardIdxs) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: receivedRewardIdxs");
						}
						
						break;
					}
					
					
					case "userId":
					{
						if (! isPropChange) {
							this._userId = ((string) (global::haxe.lang.Runtime.toString(((object) (value) ))) );
							if (this.userIdChanged != null) {
								this.userIdChanged(((string) (this._userId) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: userId");
						}
						
						break;
					}
					
					
					default:
					{
						// Puts the segment back, so a caller that gets false finds the stack
						// exactly as it passed it.
						path.Push(pathHead);
						return false;
					}
					
				}
				
				return true;
			}
			
		}
		
		
	}
}
