/*
 * Adds baseIndex and currentDay to the member battle data inherited from
 * ClanWarMemberCurrentBattleData. Dispatch lets the base handle the top segment first and looks at
 * these two names only if the base returned false. Both are plain ints, so a path that goes deeper
 * under either of them throws.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using haxe.root;
	
	public class ClanHhMemberCurrentBattleData : global::lanvetor.evtedor.clanData.ClanWarMemberCurrentBattleData, global::lanvetor.IDispatcher {
		
		protected int _baseIndex;
		
		protected int _currentDay;
		
		public ClanHhMemberCurrentBattleData(object value) : base(((object) (value) )) {
			unchecked {
				// Both fields are read after the base constructor has taken its own fields from
				// the same value.
				this._baseIndex = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "baseIndex", 1308181825, true)) );
				this._currentDay = ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "currentDay", 1193737123, true)) );
			}
			
		}
		
		
		public event Action<int> currentDayChanged;
		
		public event Action<int> baseIndexChanged;
		
		public int currentDay {
			get {
				return this._get_currentDay();
			}
			
		}
		
		
		public int baseIndex {
			get {
				return this._get_baseIndex();
			}
			
		}
		
		
		protected int _get_baseIndex() {
			unchecked {
				return this._baseIndex;
			}
			
		}
		
		
		protected int _get_currentDay() {
			unchecked {
				return this._currentDay;
			}
			
		}
		
		
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				// This needs the base to restore the popped segment whenever it returns false.
				// Otherwise the Pop below would take the wrong name.
				if (base.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ))) {
					return true;
				}
				
				string pathHead = path.Pop();
				bool isPropChange = path.Count > 0;
				switch (pathHead) {
					case "baseIndex":
					{
						if (! isPropChange) {
							this._baseIndex = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.baseIndexChanged != null) {
								this.baseIndexChanged(((int) (this._baseIndex) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: baseIndex");
						}
						
						break;
					}
					
					
					case "currentDay":
					{
						if (! isPropChange) {
							this._currentDay = ((int) (global::haxe.lang.Runtime.toInt(((object) (value) ))) );
							if (this.currentDayChanged != null) {
								this.currentDayChanged(((int) (this._currentDay) ));
							}
							
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: currentDay");
						}
						
						break;
					}
					
					
					default:
					{
						// Restores the segment for whoever called this override.
						path.Push(pathHead);
						return false;
					}
					
				}
				
				return true;
			}
			
		}
		
		
	}
}
