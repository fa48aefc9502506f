/*
 * Models an owner's state: base skin, clan perk trees, heroes keyed by int, player data, primary
 * location and map, resource limits and statues. The constructor reads these from a dynamic object
 * and builds baseSkin, clanPerksTrees, resourceLimits and statues only when present, so they may
 * stay null. Dispatch pops a key. A further segment is forwarded to that field's own Dispatch, and
 * a bare key replaces the field and raises its Changed event. Dictionaries get key converters and
 * value builders from the OwnerData_new_711__Fun classes in the constructor and from matching
 * OwnerData_Dispatch_711__Fun classes in Dispatch.
 */
namespace lanvetor.evtedor.gameData {
	using System;
	using haxe.lang;
	
	public class OwnerData : global::lanvetor.IDispatcher {
		/// <summary>
		/// Null when the source had no baseSkin field, or after a bare baseSkin dispatch with a
		/// null value.
		/// </summary>
		protected global::lanvetor.evtedor.gameData.BaseSkinData _baseSkin;
		/// <summary>
		/// Outer keys are strings, and each value is itself a string-to-int DispatchingDictionary
		/// built by the Fun_5 value builder.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>> _clanPerksTrees;
		/// <summary>
		/// Keys are ints, obtained from string keys by Std.parseInt in the Fun_4 key converter, so
		/// "12" becomes 12.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> _heroes;
		protected global::lanvetor.evtedor.gameData.OwnerData_player _player;
		protected string _primaryLocation;
		protected string _primaryMap;
		/// <summary>
		/// Null unless the source had resourceLimits. Values are converted with Runtime.toInt.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, int, int?> _resourceLimits;
		/// <summary>
		/// Null unless the source had statues. Each value is wrapped in a Statue.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue> _statues;
		
		/// <summary>
		/// heroes, player, primaryLocation and primaryMap are read with no presence check; only the
		/// other four fields are guarded by hasField.
		/// </summary>
		public OwnerData(object value) {
			unchecked {
			// Reflect.hasField guards each optional field, so a missing key leaves it null instead
			// of reading an absent value.
			if (global::haxe.root.Reflect.hasField(value, "baseSkin")) {
				this._baseSkin = new global::lanvetor.evtedor.gameData.BaseSkinData(global::haxe.lang.Runtime.getField(value, "baseSkin", 10684206, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "clanPerksTrees")) {
				// Each function object is created on first use, stored in its class's static
				// __hx_current and reused afterwards. Fun_8 passes outer keys through as strings
				// and Fun_5 builds each inner dictionary.
				this._clanPerksTrees = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>>(new System.Func<string, string>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_8.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_8.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_8())).Delegate), new System.Func<object, global::lanvetor.DispatchingDictionary<string, int, int?>>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_5.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_5.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_5())).Delegate), global::haxe.lang.Runtime.getField(value, "clanPerksTrees", 1311026886, true));
			}
			
			// Fun_4 parses each string key to an int and Fun_3 wraps each raw entry in a Hero.
			this._heroes = new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>(new System.Func<string, int>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_4.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_4())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Hero>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_3.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_3())).Delegate), global::haxe.lang.Runtime.getField(value, "heroes", 138740456, true));
			this._player = new global::lanvetor.evtedor.gameData.OwnerData_player(global::haxe.lang.Runtime.getField(value, "player", 934865761, true));
			this._primaryLocation = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "primaryLocation", 1648163863, true));
			this._primaryMap = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "primaryMap", 1995130874, true));
			if (global::haxe.root.Reflect.hasField(value, "resourceLimits")) {
				// Fun_2 keeps keys as strings and Fun_1 turns each value into an int.
				this._resourceLimits = new global::lanvetor.DispatchingDictionary<string, int, int?>(new System.Func<string, string>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_2())).Delegate), new System.Func<object, int>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_1())).Delegate), global::haxe.lang.Runtime.getField(value, "resourceLimits", 404853830, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "statues")) {
				// Fun_0 keeps keys as strings and Fun wraps each value in a Statue.
				this._statues = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue>(new System.Func<string, string>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun_0())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Statue>((global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_new_711__Fun())).Delegate), global::haxe.lang.Runtime.getField(value, "statues", 913201359, true));
			}
			
			}
		}
		
		
		/// <summary>
		/// Raised only when a bare statues key replaces the whole dictionary, with the new one or
		/// null. Changes routed into the dictionary do not raise it.
		/// </summary>
		public event System.Action<global::lanvetor.DispatchingDictionary<string, lanvetor.evtedor.gameData.Statue, lanvetor.evtedor.gameData.Statue>> statuesChanged;
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue> _get_statues() {
			return this._statues;
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue> statues {
			get { return this._get_statues(); }
		}

		
		/// <summary>
		/// Raised with the new dictionary, or null, after a bare resourceLimits dispatch.
		/// </summary>
		public event System.Action<global::lanvetor.DispatchingDictionary<string, int, Nullable<int>>> resourceLimitsChanged;
		protected global::lanvetor.DispatchingDictionary<string, int, int?> _get_resourceLimits() {
			return this._resourceLimits;
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, int, int?> resourceLimits {
			get { return this._get_resourceLimits(); }
		}

		
		public event System.Action<System.String> primaryMapChanged;
		protected string _get_primaryMap() {
			return this._primaryMap;
		}
		
		
		public string primaryMap {
			get { return this._get_primaryMap(); }
		}

		
		public event System.Action<System.String> primaryLocationChanged;
		protected string _get_primaryLocation() {
			return this._primaryLocation;
		}
		
		
		public string primaryLocation {
			get { return this._get_primaryLocation(); }
		}

		
		/// <summary>
		/// Raised after a bare player key replaces the player object. Updates forwarded into the
		/// existing player do not raise it.
		/// </summary>
		public event System.Action<OwnerData_player> playerChanged;
		protected global::lanvetor.evtedor.gameData.OwnerData_player _get_player() {
			return this._player;
		}
		
		
		public global::lanvetor.evtedor.gameData.OwnerData_player player {
			get { return this._get_player(); }
		}

		
		/// <summary>
		/// Raised after a bare heroes key rebuilds the whole map. Single-hero updates go through
		/// the dictionary's Dispatch and do not raise it.
		/// </summary>
		public event System.Action<global::lanvetor.DispatchingDictionary<int, lanvetor.evtedor.gameData.Hero, lanvetor.evtedor.gameData.Hero>> heroesChanged;
		protected global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> _get_heroes() {
			return this._heroes;
		}
		
		
		public global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> heroes {
			get { return this._get_heroes(); }
		}

		
		/// <summary>
		/// Raised with the rebuilt outer map, or null, after a bare clanPerksTrees dispatch.
		/// </summary>
		public event System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, Nullable<int>>, global::lanvetor.DispatchingDictionary<string, int, Nullable<int>>>> clanPerksTreesChanged;
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>> _get_clanPerksTrees() {
			return this._clanPerksTrees;
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>> clanPerksTrees {
			get { return this._get_clanPerksTrees(); }
		}

		
		public event System.Action<lanvetor.evtedor.gameData.BaseSkinData> baseSkinChanged;
		protected global::lanvetor.evtedor.gameData.BaseSkinData _get_baseSkin() {
			return this._baseSkin;
		}
		
		
		public global::lanvetor.evtedor.gameData.BaseSkinData baseSkin {
			get { return this._get_baseSkin(); }
		}

		
		/// <summary>
		/// Pops the top key of path and returns whether this object handled it. For example, player
		/// with a further segment beneath forwards the rest to player.Dispatch, while a path
		/// holding only primaryMap stores value and raises primaryMapChanged.
		/// </summary>
		public virtual  bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
			string head = path.Pop();
			// tail separates an update inside a child object from replacement of the whole field.
			bool tail = path.Count > 0;
			switch (head) {
				case "baseSkin":
				{
					if (tail) {
						// The child's return value is not used. This method still returns true and
						// raises no baseSkinChanged, since the field keeps the same instance.
						this.baseSkin.Dispatch(path, value);
					}
					else  {
						// A null value clears the optional baseSkin. Any other value builds a new
						// BaseSkinData, so references held elsewhere keep the old data.
						this._baseSkin = ((value == null) ? ((global::lanvetor.evtedor.gameData.BaseSkinData) (null) ) : new global::lanvetor.evtedor.gameData.BaseSkinData(value));
						if (this.baseSkinChanged != null) {
							this.baseSkinChanged(this._baseSkin);
						}
						
					}
					
					
					break;
				}
				
				
				case "clanPerksTrees":
				{
					if (tail) {
						this.clanPerksTrees.Dispatch(path, value);
					}
					else  {
						// Null clears the field, matching the constructor's result when the key is
						// absent. Otherwise Fun_8 and Fun_5 here rebuild it exactly as their
						// constructor counterparts would.
						this._clanPerksTrees = ((value == null) ? ((global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>>) (null) ) : new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, int?>, global::lanvetor.DispatchingDictionary<string, int, int?>>(new System.Func<string, string>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_8.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_8.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_8())).Delegate), new System.Func<object, global::lanvetor.DispatchingDictionary<string, int, int?>>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_5.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_5.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_5())).Delegate), value));
						if (this.clanPerksTreesChanged != null) {
							this.clanPerksTreesChanged(this._clanPerksTrees);
						}
						
					}
					
					
					break;
				}
				
				
				case "heroes":
				{
					if (tail) {
						this.heroes.Dispatch(path, value);
					}
					else  {
						// Unlike the optional fields, heroes has no null branch and is always
						// rebuilt from value.
						this._heroes = new global::lanvetor.DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>(new System.Func<string, int>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_4.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_4.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_4())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Hero>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_3.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_3.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_3())).Delegate), value);
						if (this.heroesChanged != null) {
							this.heroesChanged(this._heroes);
						}
						
					}
					
					
					break;
				}
				
				
				case "player":
				{
					if (tail) {
						this.player.Dispatch(path, value);
					}
					else  {
						// player is likewise always rebuilt from value, with no null branch.
						this._player = new global::lanvetor.evtedor.gameData.OwnerData_player(value);
						if (this.playerChanged != null) {
							this.playerChanged(this._player);
						}
						
					}
					
					
					break;
				}
				
				
				case "primaryLocation":
				{
					if (tail) {
						// primaryLocation is a plain string, so a deeper path throws instead of
						// being forwarded.
						throw new global::System.Exception("Invalid change dispatch: primaryLocation");
					}
					
					this._primaryLocation = global::haxe.lang.Runtime.toString(value);
					if (this.primaryLocationChanged != null) {
						this.primaryLocationChanged(this._primaryLocation);
					}
					
					
					break;
				}
				
				
				case "primaryMap":
				{
					if (tail) {
						// primaryMap is a leaf string like primaryLocation and rejects deeper
						// paths the same way.
						throw new global::System.Exception("Invalid change dispatch: primaryMap");
					}
					
					this._primaryMap = global::haxe.lang.Runtime.toString(value);
					if (this.primaryMapChanged != null) {
						this.primaryMapChanged(this._primaryMap);
					}
					
					
					break;
				}
				
				
				case "resourceLimits":
				{
					if (tail) {
						this.resourceLimits.Dispatch(path, value);
					}
					else  {
						// Null clears resourceLimits. Otherwise keys stay strings and values go
						// through Runtime.toInt.
						this._resourceLimits = ((value == null) ? ((global::lanvetor.DispatchingDictionary<string, int, int?>) (null) ) : new global::lanvetor.DispatchingDictionary<string, int, int?>(new System.Func<string, string>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_2.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_2())).Delegate), new System.Func<object, int>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_1.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_1.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_1())).Delegate), value));
						if (this.resourceLimitsChanged != null) {
							this.resourceLimitsChanged(this._resourceLimits);
						}
						
					}
					
					
					break;
				}
				
				
				case "statues":
				{
					if (tail) {
						this.statues.Dispatch(path, value);
					}
					else  {
						// Null clears statues. Otherwise each value becomes a Statue.
						this._statues = ((value == null) ? ((global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue>) (null) ) : new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue>(new System.Func<string, string>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_0.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_0.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun_0())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Statue>((global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun.__hx_current ?? (global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.gameData.OwnerData_Dispatch_711__Fun())).Delegate), value));
						if (this.statuesChanged != null) {
							this.statuesChanged(this._statues);
						}
						
					}
					
					
					break;
				}
				
				
				default:
				{
					// Pushing the key back leaves path as it was on entry, so a caller that gets
					// false can route it elsewhere.
					path.Push(head);
					return false;
				}
				
			}
			
			// Reached for every handled key, including paths forwarded to a child.
			return true;
			}
		}

	}
}
