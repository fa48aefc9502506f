/*
 * Extends ClanBattleData with an int level read from the same dynamic object. Dispatch gives the
 * base class the first try and handles level itself only when the base reports the segment as
 * unknown.
 */
namespace lanvetor.evtedor.gameData {
	public class ClanCarrierBattleData : global::lanvetor.evtedor.gameData.ClanBattleData, global::lanvetor.IDispatcher {
		
		#region Methods
		public ClanCarrierBattleData(object value) : base(value) {
			unchecked {
				#line 347 "evtedor/gameData/ClanCarrierBattleData.hx"
				// Runs after the base constructor, which has already read the other fields; a
				// double such as 5.7 is truncated by the cast to 5.
				this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
			}
		}
		#endregion
		
		
		#region Methods
		protected int _get_level() {
			unchecked {
				#line 349 "evtedor/gameData/ClanCarrierBattleData.hx"
				return this._level;
			}
		}
		#endregion
		
		
		#region Methods
		/// <summary>
		/// The base pushes an unknown segment back before returning false, so the pop below sees
		/// the same segment. For a path topped by "level", the base falls to its default case and
		/// this method then sets level.
		/// </summary>
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				#line 351 "evtedor/gameData/ClanCarrierBattleData.hx"
				// Base exceptions for deeper paths on its scalar fields propagate out of this
				// call.
				if (base.Dispatch(path, value)) {
					#line 351 "evtedor/gameData/ClanCarrierBattleData.hx"
					return true;
				}
				
				#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
				string t = path.Pop();
				#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
				bool tIsEmpty = ( path.Count > 0 );
				#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
				switch (t) {
					case "level":
					{
						#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
						// Level is a scalar, so it is assigned only when no segments remain;
						// otherwise this branch throws.
						if ( ! ( tIsEmpty ) ) {
							#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
							this._level = global::haxe.lang.Runtime.toInt(value);
							#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
							if (( this.levelChanged != default(global::System.Action<int>) )) {
								#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
								this.levelChanged(this._level);
							}
							
						}
						else {
							#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
							
							#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
							throw new global::System.Exception("Invalid change dispatch: level");
						}
						
						
						#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
						break;
					}
					
					
					default:
					{
						#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
						// Restored again so the stack is unchanged for whoever called this method.
						path.Push(t);
						#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
						return false;
					}
					
				}
				
				#line 352 "evtedor/gameData/ClanCarrierBattleData.hx"
				return true;
			}
		}
		#endregion
		
		
		#region Properties
		#region Events
		/// <summary>
		/// Raised only after Dispatch replaces level.
		/// </summary>
		public event global::System.Action<int> levelChanged;
		#endregion
		
		
		#region Accessors using getter methods
		public int level {
			get {
				#line 349 "evtedor/gameData/ClanCarrierBattleData.hx"
				return this._get_level();
			}
			
		}
		#endregion
		#endregion
		
		
		#region Fields
		protected int _level;
		#endregion
	}
}
