/*
 * Holds a clan's headhunting state read from a dynamic object: a base index, clan id, current day,
 * points and user id. Changes arrive as a stack of field names. Dispatch pops the top segment;
 * each of the five fields is a scalar that takes a value only when the path ends there, then
 * raises its Changed event. A deeper path on any of them throws. Unknown segments are pushed back
 * and reported as false, so the stack stays intact for other handlers. The type has no nested
 * dispatchers.
 */
namespace lanvetor.evtedor.gameData {
	public class ClanHeadhuntingBattleData : global::lanvetor.IDispatcher {
		
		#region Methods
		public ClanHeadhuntingBattleData(object value) {
			unchecked {
				#line 200 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				// Runtime.getField_f returns a double that the cast truncates toward zero, so 7.9
				// becomes 7.
				this._baseIndex = ((int) (global::haxe.lang.Runtime.getField_f(value, "baseIndex", 1308181825, true)) );
				#line 200 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				// Both string fields are converted with Runtime.toString, whatever type the raw
				// field has.
				this._clanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
				#line 200 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				// Converted like baseIndex: the double read from the object is truncated by the
				// int cast.
				this._currentDay = ((int) (global::haxe.lang.Runtime.getField_f(value, "currentDay", 1193737123, true)) );
				#line 200 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				// Read and truncated the same way, so a points value of 12.5 is stored as 12.
				this._points = ((int) (global::haxe.lang.Runtime.getField_f(value, "points", 1999508003, true)) );
				#line 200 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				this._userId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
			}
		}
		#endregion
		
		
		#region Methods
		protected int _get_baseIndex() {
			unchecked {
				#line 202 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._baseIndex;
			}
		}
		#endregion
		
		
		#region Methods
		protected string _get_clanId() {
			unchecked {
				#line 204 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._clanId;
			}
		}
		#endregion
		
		
		#region Methods
		protected int _get_currentDay() {
			unchecked {
				#line 206 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._currentDay;
			}
		}
		#endregion
		
		
		#region Methods
		protected int _get_points() {
			unchecked {
				#line 208 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._points;
			}
		}
		#endregion
		
		
		#region Methods
		protected string _get_userId() {
			unchecked {
				#line 210 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._userId;
			}
		}
		#endregion
		
		
		#region Methods
		/// <summary>
		/// Stack.Pop throws InvalidOperationException when path is empty, so at least one segment
		/// is needed. Returns true only after a recognised field has been replaced.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				string t = path.Pop();
				#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				// True when segments remain below t. Every field here is a scalar, so any
				// remaining segment leads to an exception in its case.
				bool tIsEmpty = ( path.Count > 0 );
				#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				switch (t) {
					case "baseIndex":
					{
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						// Only a path that ends at baseIndex may assign it; a longer path throws.
						if ( ! ( tIsEmpty ) ) {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							// Dispatch uses Runtime.toInt here, while the constructor casts a
							// double.
							this._baseIndex = global::haxe.lang.Runtime.toInt(value);
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							// The field is assigned before the event, so handlers reading
							// baseIndex see the new value.
							if (( this.baseIndexChanged != default(global::System.Action<int>) )) {
								#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
								this.baseIndexChanged(this._baseIndex);
							}
							
						}
						else {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							throw new global::System.Exception("Invalid change dispatch: baseIndex");
						}
						
						
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						break;
					}
					
					
					case "clanId":
					{
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							// Runtime.toString turns any incoming type into the stored string.
							this._clanId = global::haxe.lang.Runtime.toString(value);
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							if (( this.clanIdChanged != default(global::System.Action<string>) )) {
								#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
								this.clanIdChanged(this._clanId);
							}
							
						}
						else {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							throw new global::System.Exception("Invalid change dispatch: clanId");
						}
						
						
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						break;
					}
					
					
					case "currentDay":
					{
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							// A path ending at currentDay sets the day and then raises
							// currentDayChanged with the new value.
							this._currentDay = global::haxe.lang.Runtime.toInt(value);
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							if (( this.currentDayChanged != default(global::System.Action<int>) )) {
								#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
								this.currentDayChanged(this._currentDay);
							}
							
						}
						else {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							throw new global::System.Exception("Invalid change dispatch: currentDay");
						}
						
						
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						break;
					}
					
					
					case "points":
					{
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							// For example, a path with only "points" and a value of 40 stores 40
							// and then calls pointsChanged(40).
							this._points = global::haxe.lang.Runtime.toInt(value);
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							if (( this.pointsChanged != default(global::System.Action<int>) )) {
								#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
								this.pointsChanged(this._points);
							}
							
						}
						else {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							// The exception leaves the stack one segment shorter, since "points"
							// was popped and not pushed back.
							throw new global::System.Exception("Invalid change dispatch: points");
						}
						
						
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						break;
					}
					
					
					case "userId":
					{
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							// The user id is replaced and then announced through userIdChanged.
							this._userId = global::haxe.lang.Runtime.toString(value);
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							if (( this.userIdChanged != default(global::System.Action<string>) )) {
								#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
								this.userIdChanged(this._userId);
							}
							
						}
						else {
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							
							#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
							throw new global::System.Exception("Invalid change dispatch: userId");
						}
						
						
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						break;
					}
					
					
					default:
					{
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						// Pushing the segment back restores the stack exactly, so a caller can
						// route the same path elsewhere after the false result.
						path.Push(t);
						#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
						return false;
					}
					
				}
				
				#line 212 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return true;
			}
		}
		#endregion
		
		
		#region Properties
		#region Events
		/// <summary>
		/// Each event fires only from Dispatch, after its field has been set; construction raises
		/// none.
		/// </summary>
		public event global::System.Action<int> baseIndexChanged;
		public event global::System.Action<string> clanIdChanged;
		public event global::System.Action<int> currentDayChanged;
		public event global::System.Action<int> pointsChanged;
		public event global::System.Action<string> userIdChanged;
		#endregion
		
		
		#region Accessors using getter methods
		public int baseIndex {
			get {
				#line 202 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._get_baseIndex();
			}
			
		}
		
		
		public string clanId {
			get {
				#line 204 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._get_clanId();
			}
			
		}
		
		
		public int currentDay {
			get {
				#line 206 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._get_currentDay();
			}
			
		}
		
		
		public int points {
			get {
				#line 208 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._get_points();
			}
			
		}
		
		
		public string userId {
			get {
				#line 210 "evtedor/gameData/ClanHeadhuntingBattleData.hx"
				return this._get_userId();
			}
			
		}
		
		#endregion
		#endregion
		
		
		#region Fields
		/// <summary>
		/// Set by the constructor and changed afterwards only by Dispatch; outside code reads them
		/// through the properties.
		/// </summary>
		protected int _baseIndex;
		protected string _clanId;
		protected int _currentDay;
		protected int _points;
		protected string _userId;
		#endregion
	}
}
