/*
 * Holds a clan battle state read from a dynamic object: an attack index, an attack stage, a clan
 * id and a dictionary of Squad objects keyed by int. Later changes arrive as a stack of field
 * names. Dispatch pops the top segment and matches it against these four fields. Scalars accept a
 * value only at the end of the path and throw otherwise. Squads is either rebuilt whole or
 * receives the rest of the path. The method is virtual and pushes back unknown segments before
 * returning false, which lets ClanCarrierBattleData handle its own fields after this one.
 */
namespace lanvetor.evtedor.gameData {
	public class ClanBattleData : global::lanvetor.IDispatcher {
		
		#region Methods
		public ClanBattleData(object value) {
			unchecked {
				#line 322 "evtedor/gameData/ClanBattleData.hx"
				// Runtime.getField_f yields a double that the cast truncates toward zero, so a
				// stored 3.9 becomes 3 and -2.5 becomes -2.
				this._attackIdx = ((int) (global::haxe.lang.Runtime.getField_f(value, "attackIdx", 1078545749, true)) );
				#line 322 "evtedor/gameData/ClanBattleData.hx"
				// Both string fields are converted with Runtime.toString, whatever type the raw
				// field holds.
				this._attackStage = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "attackStage", 733686230, true));
				#line 322 "evtedor/gameData/ClanBattleData.hx"
				this._clanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
				#line 322 "evtedor/gameData/ClanBattleData.hx"
				// Squad keys arrive as strings and are parsed to int with Std.parseInt, so "2"
				// becomes key 2. Values are created through ChildClassFactory.create as Squad
				// objects. Each converter is a single delegate over a shared instance made on
				// first use.
				this._squads = new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(((global::System.Func<string, int>) (global::System.Delegate.Combine(default(global::System.Func<string, int>), new global::System.Func<string, int>(( global::lanvetor.evtedor.gameData.ClanBattleData_new_711__Fun_0.__hx_current ?? ( global::lanvetor.evtedor.gameData.ClanBattleData_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ClanBattleData_new_711__Fun_0() ) ).Delegate)) )), ((global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>) (global::System.Delegate.Combine(default(global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>), new global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>(( global::lanvetor.evtedor.gameData.ClanBattleData_new_711__Fun.__hx_current ?? ( global::lanvetor.evtedor.gameData.ClanBattleData_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ClanBattleData_new_711__Fun() ) ).Delegate)) )), global::haxe.lang.Runtime.getField(value, "squads", 1492251769, true));
			}
		}
		#endregion
		
		
		#region Methods
		protected int _get_attackIdx() {
			unchecked {
				#line 324 "evtedor/gameData/ClanBattleData.hx"
				return this._attackIdx;
			}
		}
		#endregion
		
		
		#region Methods
		protected string _get_attackStage() {
			unchecked {
				#line 326 "evtedor/gameData/ClanBattleData.hx"
				return this._attackStage;
			}
		}
		#endregion
		
		
		#region Methods
		protected string _get_clanId() {
			unchecked {
				#line 328 "evtedor/gameData/ClanBattleData.hx"
				return this._clanId;
			}
		}
		#endregion
		
		
		#region Methods
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _get_squads() {
			unchecked {
				#line 330 "evtedor/gameData/ClanBattleData.hx"
				return this._squads;
			}
		}
		#endregion
		
		
		#region Methods
		/// <summary>
		/// At least one segment is required, since Stack.Pop throws InvalidOperationException on an
		/// empty stack. Returns true when the top segment named one of the four fields.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				#line 332 "evtedor/gameData/ClanBattleData.hx"
				string t = path.Pop();
				#line 332 "evtedor/gameData/ClanBattleData.hx"
				// True when segments remain below t. With "squads" on top of a stack and "2"
				// beneath it, this is true and the change is sent to squad 2 rather than replacing
				// the dictionary.
				bool tIsEmpty = ( path.Count > 0 );
				#line 332 "evtedor/gameData/ClanBattleData.hx"
				switch (t) {
					case "attackIdx":
					{
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						// An index has no sub-fields, so any further segment makes this branch
						// throw.
						if ( ! ( tIsEmpty ) ) {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							// Here the value goes through Runtime.toInt, unlike the constructor's
							// double-to-int cast.
							this._attackIdx = global::haxe.lang.Runtime.toInt(value);
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							// Set first, then announced, so handlers reading attackIdx see the new
							// value.
							if (( this.attackIdxChanged != default(global::System.Action<int>) )) {
								#line 332 "evtedor/gameData/ClanBattleData.hx"
								this.attackIdxChanged(this._attackIdx);
							}
							
						}
						else {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							// The exception propagates out of Dispatch, so a subclass override
							// never gets to try this path.
							throw new global::System.Exception("Invalid change dispatch: attackIdx");
						}
						
						
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						break;
					}
					
					
					case "attackStage":
					{
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							// Runtime.toString accepts any incoming type, so a numeric stage is
							// stored as its string form.
							this._attackStage = global::haxe.lang.Runtime.toString(value);
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							if (( this.attackStageChanged != default(global::System.Action<string>) )) {
								#line 332 "evtedor/gameData/ClanBattleData.hx"
								this.attackStageChanged(this._attackStage);
							}
							
						}
						else {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							throw new global::System.Exception("Invalid change dispatch: attackStage");
						}
						
						
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						break;
					}
					
					
					case "clanId":
					{
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							// The clan id is replaced and then announced through clanIdChanged.
							this._clanId = global::haxe.lang.Runtime.toString(value);
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							if (( this.clanIdChanged != default(global::System.Action<string>) )) {
								#line 332 "evtedor/gameData/ClanBattleData.hx"
								this.clanIdChanged(this._clanId);
							}
							
						}
						else {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							throw new global::System.Exception("Invalid change dispatch: clanId");
						}
						
						
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						break;
					}
					
					
					case "squads":
					{
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						if ( ! ( tIsEmpty ) ) {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							// This rebuilds the whole dictionary. Every Squad is recreated from
							// value through the factory, so references to the old dictionary stop
							// receiving updates.
							this._squads = new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(((global::System.Func<string, int>) (global::System.Delegate.Combine(default(global::System.Func<string, int>), new global::System.Func<string, int>(( global::lanvetor.evtedor.gameData.ClanBattleData_Dispatch_711__Fun_0.__hx_current ?? ( global::lanvetor.evtedor.gameData.ClanBattleData_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.ClanBattleData_Dispatch_711__Fun_0() ) ).Delegate)) )), ((global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>) (global::System.Delegate.Combine(default(global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>), new global::System.Func<object, global::lanvetor.evtedor.gameData.Squad>(( global::lanvetor.evtedor.gameData.ClanBattleData_Dispatch_711__Fun.__hx_current ?? ( global::lanvetor.evtedor.gameData.ClanBattleData_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.ClanBattleData_Dispatch_711__Fun() ) ).Delegate)) )), value);
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							if (( this.squadsChanged != default(global::System.Action<global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>>) )) {
								#line 332 "evtedor/gameData/ClanBattleData.hx"
								// Handlers receive the new dictionary instance.
								this.squadsChanged(this._squads);
							}
							
						}
						else {
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							
							#line 332 "evtedor/gameData/ClanBattleData.hx"
							// Forwards the remaining path to the current dictionary. Its result is
							// ignored, squadsChanged is not raised, and true is returned
							// regardless.
							this.squads.Dispatch(path, value);
						}
						
						
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						break;
					}
					
					
					default:
					{
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						// The segment goes back onto the stack so an override such as
						// ClanCarrierBattleData.Dispatch can pop it again.
						path.Push(t);
						#line 332 "evtedor/gameData/ClanBattleData.hx"
						return false;
					}
					
				}
				
				#line 332 "evtedor/gameData/ClanBattleData.hx"
				return true;
			}
		}
		#endregion
		
		
		#region Properties
		#region Events
		/// <summary>
		/// Each event fires only when Dispatch replaces its field at the end of a path;
		/// construction and nested squad changes raise none.
		/// </summary>
		public event global::System.Action<int> attackIdxChanged;
		public event global::System.Action<string> attackStageChanged;
		public event global::System.Action<string> clanIdChanged;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>> squadsChanged;
		#endregion
		
		
		#region Accessors using getter methods
		public int attackIdx {
			get {
				#line 324 "evtedor/gameData/ClanBattleData.hx"
				return this._get_attackIdx();
			}
			
		}
		
		
		public string attackStage {
			get {
				#line 326 "evtedor/gameData/ClanBattleData.hx"
				return this._get_attackStage();
			}
			
		}
		
		
		public string clanId {
			get {
				#line 328 "evtedor/gameData/ClanBattleData.hx"
				return this._get_clanId();
			}
			
		}
		
		
		public global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> squads {
			get {
				#line 330 "evtedor/gameData/ClanBattleData.hx"
				return this._get_squads();
			}
			
		}
		
		#endregion
		#endregion
		
		
		#region Fields
		/// <summary>
		/// Protected so subclasses can read them directly; outside code uses the read-only
		/// properties, and only Dispatch changes them after construction.
		/// </summary>
		protected int _attackIdx;
		protected string _attackStage;
		protected string _clanId;
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _squads;
		#endregion
	}
}
