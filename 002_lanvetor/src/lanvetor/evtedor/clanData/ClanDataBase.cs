/*
 * Holds one clan's state, read from a dynamic object, and keeps it current by applying changes
 * addressed by a path. The constructor reads each field by name through haxe.lang.Runtime and
 * converts numbers to int. For nested data it builds child objects or DispatchingDictionary
 * collections, and it skips seven optional keys when they are absent. Dispatch then takes a stack
 * of path segments whose top segment picks a field. It either replaces that whole field and raises
 * its Changed event, or it hands the rest of the path to that child's own Dispatch. Values are
 * read through read-only properties that call protected _get_ methods.
 */
using System;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.clanData{
	/// <summary>
	/// Implements Dispatch from lanvetor.IDispatcher with the same signature it calls on its
	/// children and dictionaries when a path goes deeper.
	/// </summary>
	public class ClanDataBase : global::lanvetor.IDispatcher {
		
		/// <summary>
		/// Expects value to be a dynamic object holding the fields read below. Thirteen are read
		/// without a presence check: clanBaseLocation, description, exp, id, logo, members,
		/// minLevel, minRating, name, open, rating, warsTotal and warsWon. The other seven are read
		/// only when Reflect.hasField finds them, and otherwise their fields keep the default null.
		/// No Changed event is raised here.
		/// </summary>
		public ClanDataBase(object value) : base() {
			this._clanBaseLocation = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "clanBaseLocation", 1064642652, true));
			// Optional keys are tested first. When one is missing, its field stays null and no
			// child object is made.
			if (global::haxe.root.Reflect.hasField(value, "clanChest")) {
				this._clanChest = new global::lanvetor.evtedor.clanData.ClanChestData(global::haxe.lang.Runtime.getField(value, "clanChest", 1248560907, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "clanHeadhunting")) {
				this._clanHeadhunting = new global::lanvetor.evtedor.clanData.ClanHeadhuntingData(global::haxe.lang.Runtime.getField(value, "clanHeadhunting", 491094233, true));
			}
			
			this._description = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "description", 1595738364, true));
			// getField_f yields a double, and the cast to int drops the fraction toward zero, so
			// 12.9 becomes 12 and -3.7 becomes -3. The same cast is used for logo, minLevel,
			// minRating, rating, warsTotal and warsWon.
			this._exp = ((int) (global::haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)) );
			if (global::haxe.root.Reflect.hasField(value, "heroes")) {
				// The key and value function objects are created once and kept in their static
				// __hx_current fields, so later ClanDataBase instances reuse them instead of
				// allocating new ones.
				if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_6.__hx_current == null) {
					global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_6.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_6();
				}
				
				if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_5.__hx_current == null) {
					global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_5.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_5();
				}
				
				// Heroes are keyed by string. Fun_6 maps each key to itself, Fun_5 wraps each raw
				// entry in a new Hero, and the raw heroes object is passed as the source.
				this._heroes = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>(new global::System.Func<string, string>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_6.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.evtedor.gameData.Hero>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_5.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "heroes", 138740456, true));
			}
			
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			this._logo = ((int) (global::haxe.lang.Runtime.getField_f(value, "logo", 1203216235, true)) );
			if (global::haxe.root.Reflect.hasField(value, "map")) {
				this._map = new global::lanvetor.evtedor.gameData.MapData(global::haxe.lang.Runtime.getField(value, "map", 5442204, true));
			}
			
			if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_4.__hx_current == null) {
				global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_4.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_4();
			}
			
			if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_3.__hx_current == null) {
				global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_3.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_3();
			}
			
			// members has no presence check, so whatever getField returns for it is handed to the
			// DispatchingDictionary constructor. Fun_4 passes keys through unchanged and Fun_3
			// wraps each entry in a ClanMember.
			this._members = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanMember, global::lanvetor.evtedor.clanData.ClanMember>(new global::System.Func<string, string>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_4.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.evtedor.clanData.ClanMember>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_3.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "members", 443559129, true));
			this._minLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "minLevel", 1771733650, true)) );
			this._minRating = ((int) (global::haxe.lang.Runtime.getField_f(value, "minRating", 349320015, true)) );
			this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			// open goes through Runtime.toBool instead of a numeric cast.
			this._open = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "open", 1236534218, true));
			if (global::haxe.root.Reflect.hasField(value, "perksTrees")) {
				if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_2.__hx_current == null) {
					global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_2.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_2();
				}
				
				if (global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun.__hx_current == null) {
					global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun();
				}
				
				// perksTrees is two levels deep. The outer value factory,
				// ClanDataBase_new_711__Fun, turns each entry into an inner DispatchingDictionary
				// whose values are converted with Runtime.toInt.
				this._perksTrees = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>>(new global::System.Func<string, string>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun_2.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>>(global::lanvetor.evtedor.clanData.ClanDataBase_new_711__Fun.__hx_current.Delegate), global::haxe.lang.Runtime.getField(value, "perksTrees", 1478286160, true));
			}
			
			this._rating = ((int) (global::haxe.lang.Runtime.getField_f(value, "rating", 998913053, true)) );
			if (global::haxe.root.Reflect.hasField(value, "tzOffset")) {
				this._tzOffset = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "tzOffset", 1357535673, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "war")) {
				this._war = new global::lanvetor.evtedor.clanData.ClanWarData(global::haxe.lang.Runtime.getField(value, "war", 5939496, true));
			}
			
			this._warsTotal = ((int) (global::haxe.lang.Runtime.getField_f(value, "warsTotal", 1632514425, true)) );
			this._warsWon = ((int) (global::haxe.lang.Runtime.getField_f(value, "warsWon", 218907595, true)) );
		}
		
		protected string _clanBaseLocation;
		
		/// <summary>
		/// Null when the source had no clanChest or a later dispatch sent null for it. The same
		/// holds for _clanHeadhunting, _map and _war.
		/// </summary>
		protected global::lanvetor.evtedor.clanData.ClanChestData _clanChest;
		
		protected global::lanvetor.evtedor.clanData.ClanHeadhuntingData _clanHeadhunting;
		
		protected string _description;
		
		protected int _exp;
		
		/// <summary>
		/// Null when the source had no heroes key or a dispatch sent null for heroes.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> _heroes;
		
		protected string _id;
		
		protected int _logo;
		
		protected global::lanvetor.evtedor.gameData.MapData _map;
		
		/// <summary>
		/// Assigned in the constructor and in Dispatch, with no null test in either place.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanMember, global::lanvetor.evtedor.clanData.ClanMember> _members;
		
		protected int _minLevel;
		
		protected int _minRating;
		
		protected string _name;
		
		protected bool _open;
		
		/// <summary>
		/// Outer keys map to inner dictionaries of int values. The field is null under the same
		/// rules as _heroes.
		/// </summary>
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>> _perksTrees;
		
		protected int _rating;
		
		/// <summary>
		/// Null when the key was absent at construction or when a dispatch sends null.
		/// </summary>
		protected global::System.Nullable<double> _tzOffset;
		
		protected global::lanvetor.evtedor.clanData.ClanWarData _war;
		
		protected int _warsTotal;
		
		protected int _warsWon;
		
		/// <summary>
		/// Each event is raised only by Dispatch, after its field has been reassigned, and it
		/// carries the new value, so a handler reading the matching property sees that same value.
		/// Dispatch compares nothing, so an equal value still raises the event. A change applied
		/// inside a child through a deeper path raises none of these events.
		/// </summary>
		public event global::System.Action<string> clanBaseLocationChanged;

		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanChestData> clanChestChanged;

		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanHeadhuntingData> clanHeadhuntingChanged;

		public event global::System.Action<string> descriptionChanged;

		public event global::System.Action<int> expChanged;

		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>> heroesChanged;

		public event global::System.Action<string> idChanged;

		public event global::System.Action<int> logoChanged;

		public event global::System.Action<global::lanvetor.evtedor.gameData.MapData> mapChanged;

		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanMember, global::lanvetor.evtedor.clanData.ClanMember>> membersChanged;

		public event global::System.Action<int> minLevelChanged;

		public event global::System.Action<int> minRatingChanged;

		public event global::System.Action<string> nameChanged;

		public event global::System.Action<bool> openChanged;

		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>>> perksTreesChanged;

		public event global::System.Action<int> ratingChanged;

		public event global::System.Action<global::System.Nullable<double>> tzOffsetChanged;

		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanWarData> warChanged;

		public event global::System.Action<int> warsTotalChanged;

		public event global::System.Action<int> warsWonChanged;
		
		/// <summary>
		/// Properties are read-only. Within this class the fields change only in the constructor
		/// and in Dispatch, and every property returns its field through the matching _get_ method.
		/// </summary>
		public string clanBaseLocation {
			get {
				return this._get_clanBaseLocation();
			}
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanChestData clanChest {
			get {
				return this._get_clanChest();
			}
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanHeadhuntingData clanHeadhunting {
			get {
				return this._get_clanHeadhunting();
			}
		}
		
		
		public string description {
			get {
				return this._get_description();
			}
		}
		
		
		public int exp {
			get {
				return this._get_exp();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> heroes {
			get {
				return this._get_heroes();
			}
		}
		
		
		public string id {
			get {
				return this._get_id();
			}
		}
		
		
		public int logo {
			get {
				return this._get_logo();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.MapData map {
			get {
				return this._get_map();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanMember, global::lanvetor.evtedor.clanData.ClanMember> members {
			get {
				return this._get_members();
			}
		}
		
		
		public int minLevel {
			get {
				return this._get_minLevel();
			}
		}
		
		
		public int minRating {
			get {
				return this._get_minRating();
			}
		}
		
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		public bool open {
			get {
				return this._get_open();
			}
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>> perksTrees {
			get {
				return this._get_perksTrees();
			}
		}
		
		
		public int rating {
			get {
				return this._get_rating();
			}
		}
		
		
		public global::System.Nullable<double> tzOffset {
			get {
				return this._get_tzOffset();
			}
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanWarData war {
			get {
				return this._get_war();
			}
		}
		
		
		public int warsTotal {
			get {
				return this._get_warsTotal();
			}
		}
		
		
		public int warsWon {
			get {
				return this._get_warsWon();
			}
		}
		
		
		/// <summary>
		/// The _get_ methods return their field with no copy or check. Dispatch also uses them to
		/// reach a child when it forwards a deeper path.
		/// </summary>
		protected string _get_clanBaseLocation() {
			return this._clanBaseLocation;
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanChestData _get_clanChest() {
			return this._clanChest;
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanHeadhuntingData _get_clanHeadhunting() {
			return this._clanHeadhunting;
		}
		
		
		protected string _get_description() {
			return this._description;
		}
		
		
		protected int _get_exp() {
			return this._exp;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> _get_heroes() {
			return this._heroes;
		}
		
		
		protected string _get_id() {
			return this._id;
		}
		
		
		protected int _get_logo() {
			return this._logo;
		}
		
		
		protected global::lanvetor.evtedor.gameData.MapData _get_map() {
			return this._map;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanMember, global::lanvetor.evtedor.clanData.ClanMember> _get_members() {
			return this._members;
		}
		
		
		protected int _get_minLevel() {
			return this._minLevel;
		}
		
		
		protected int _get_minRating() {
			return this._minRating;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
		protected bool _get_open() {
			return this._open;
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>> _get_perksTrees() {
			return this._perksTrees;
		}
		
		
		protected int _get_rating() {
			return this._rating;
		}
		
		
		protected global::System.Nullable<double> _get_tzOffset() {
			return this._tzOffset;
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanWarData _get_war() {
			return this._war;
		}
		
		
		protected int _get_warsTotal() {
			return this._warsTotal;
		}
		
		
		protected int _get_warsWon() {
			return this._warsWon;
		}
		
		
		/// <summary>
		/// Applies one change whose target is named by path, with the first segment on top of the
		/// stack. It returns true when the top segment names a field of this class, after the
		/// change is applied or forwarded, and false otherwise. One segment is popped here, and any
		/// remaining segments are passed on to the child. Example: a stack holding only "rating"
		/// with value 1500 pops "rating" and finds no more segments. It then stores 1500, raises
		/// ratingChanged(1500) and returns true.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// path must hold at least one segment, because Stack.Pop throws
			// InvalidOperationException on an empty stack.
			string t = path.Pop();
			// next tells whether this segment is the last one. False means the field itself is
			// replaced, and true means the change targets something inside it.
			bool next = ( path.Count > 0 );
			switch (t) {
				case "clanBaseLocation":
				{
					// A scalar field like this one can only be replaced whole. The Runtime
					// conversion turns the dynamic value into the field's type before the event
					// fires.
					if ( ! ( next ) ) {
						this._clanBaseLocation = global::haxe.lang.Runtime.toString(value);
						if ( ! ( ( (this.clanBaseLocationChanged == null) ) ) ) {
							this.clanBaseLocationChanged(this._clanBaseLocation);
						}
						
					}
					 else {
						// A scalar has no parts, so a longer path under it is rejected with an
						// exception. By then the segment has already been popped, and the stack is
						// not restored.
						throw new global::System.Exception("Invalid change dispatch: clanBaseLocation");
					}
					
					break;
					
				}
				
				
				case "clanChest":
				{
					if ( ! ( next ) ) {
						// A null value clears the child, and anything else builds a fresh
						// ClanChestData from it. The old instance is replaced rather than updated,
						// so code holding it must take the new one from the event or the property.
						this._clanChest = ( ( value == null ) ? ( ( global::lanvetor.evtedor.clanData.ClanChestData ) (null) ) : new global::lanvetor.evtedor.clanData.ClanChestData(value) );
						if ( ! ( ( (this.clanChestChanged == null) ) ) ) {
							this.clanChestChanged(this._clanChest);
						}
						
					}
					 else {
						// Forwards the remaining segments to the current child. The child must
						// already exist, since calling Dispatch on a null field throws
						// NullReferenceException. The child's boolean result is not returned, and
						// this case ends in true.
						this._get_clanChest().Dispatch(path, value);
					}
					
					break;
					
				}
				
				
				case "clanHeadhunting":
				{
					if ( ! ( next ) ) {
						this._clanHeadhunting = ( ( value == null ) ? ( ( global::lanvetor.evtedor.clanData.ClanHeadhuntingData ) (null) ) : new global::lanvetor.evtedor.clanData.ClanHeadhuntingData(value) );
						if ( ! ( ( (this.clanHeadhuntingChanged == null) ) ) ) {
							this.clanHeadhuntingChanged(this._clanHeadhunting);
						}
						
					}
					 else {
						this._get_clanHeadhunting().Dispatch(path, value);
					}
					
					break;
					
				}
				
				
				case "description":
				{
					if ( ! ( next ) ) {
						this._description = global::haxe.lang.Runtime.toString(value);
						if ( ! ( ( (this.descriptionChanged == null) ) ) ) {
							this.descriptionChanged(this._description);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: description");
					}
					
					break;
					
				}
				
				
				case "exp":
				{
					if ( ! ( next ) ) {
						this._exp = global::haxe.lang.Runtime.toInt(value);
						if ( ! ( ( (this.expChanged == null) ) ) ) {
							this.expChanged(this._exp);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: exp");
					}
					
					break;
					
				}
				
				
				case "heroes":
				{
					if ( ! ( next ) ) {
						// A null value clears heroes. Otherwise a new DispatchingDictionary is
						// built from the raw value with the Dispatch-side key and value functions.
						if (value == null) {
							this._heroes = null;
						}
						 else {
							if (global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_6.__hx_current == null) {
								global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_6.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_6();
							}
							
							if (global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_5.__hx_current == null) {
								global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_5.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_5();
							}
							
							this._heroes = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>(new global::System.Func<string, string>(global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_6.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.evtedor.gameData.Hero>(global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_5.__hx_current.Delegate), value);
						}
						
						if ( ! ( ( (this.heroesChanged == null) ) ) ) {
							this.heroesChanged(this._heroes);
						}
						
					}
					 else {
						// A path of heroes followed by a hero key reaches the dictionary's own
						// Dispatch with the hero key still on top of the stack.
						this._get_heroes().Dispatch(path, value);
					}
					
					break;
					
				}
				
				
				case "id":
				{
					if ( ! ( next ) ) {
						this._id = global::haxe.lang.Runtime.toString(value);
						if ( ! ( ( (this.idChanged == null) ) ) ) {
							this.idChanged(this._id);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					
					break;
					
				}
				
				
				case "logo":
				{
					if ( ! ( next ) ) {
						this._logo = global::haxe.lang.Runtime.toInt(value);
						if ( ! ( ( (this.logoChanged == null) ) ) ) {
							this.logoChanged(this._logo);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: logo");
					}
					
					break;
					
				}
				
				
				case "map":
				{
					if ( ! ( next ) ) {
						// map follows the same replace-or-clear rule as clanChest.
						this._map = ( ( value == null ) ? ( ( global::lanvetor.evtedor.gameData.MapData ) (null) ) : new global::lanvetor.evtedor.gameData.MapData(value) );
						if ( ! ( ( (this.mapChanged == null) ) ) ) {
							this.mapChanged(this._map);
						}
						
					}
					 else {
						this._get_map().Dispatch(path, value);
					}
					
					break;
					
				}
				
				
				case "members":
				{
					if ( ! ( next ) ) {
						// members has no null branch, so a null value is passed as is to the
						// DispatchingDictionary constructor.
						if (global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_4.__hx_current == null) {
							global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_4.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_4();
						}
						
						if (global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_3.__hx_current == null) {
							global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_3.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_3();
						}
						
						// The new dictionary replaces the old one even when value holds the same
						// entries.
						this._members = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanMember, global::lanvetor.evtedor.clanData.ClanMember>(new global::System.Func<string, string>(global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_4.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.evtedor.clanData.ClanMember>(global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_3.__hx_current.Delegate), value);
						if ( ! ( ( (this.membersChanged == null) ) ) ) {
							this.membersChanged(this._members);
						}
						
					}
					 else {
						this._get_members().Dispatch(path, value);
					}
					
					break;
					
				}
				
				
				case "minLevel":
				{
					if ( ! ( next ) ) {
						this._minLevel = global::haxe.lang.Runtime.toInt(value);
						if ( ! ( ( (this.minLevelChanged == null) ) ) ) {
							this.minLevelChanged(this._minLevel);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: minLevel");
					}
					
					break;
					
				}
				
				
				case "minRating":
				{
					if ( ! ( next ) ) {
						this._minRating = global::haxe.lang.Runtime.toInt(value);
						if ( ! ( ( (this.minRatingChanged == null) ) ) ) {
							this.minRatingChanged(this._minRating);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: minRating");
					}
					
					break;
					
				}
				
				
				case "name":
				{
					if ( ! ( next ) ) {
						this._name = global::haxe.lang.Runtime.toString(value);
						if ( ! ( ( (this.nameChanged == null) ) ) ) {
							this.nameChanged(this._name);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: name");
					}
					
					break;
					
				}
				
				
				case "open":
				{
					if ( ! ( next ) ) {
						this._open = global::haxe.lang.Runtime.toBool(value);
						if ( ! ( ( (this.openChanged == null) ) ) ) {
							this.openChanged(this._open);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: open");
					}
					
					break;
					
				}
				
				
				case "perksTrees":
				{
					if ( ! ( next ) ) {
						// Same null rule as heroes. The outer value factory builds each inner int
						// dictionary through ClanDataBase_Dispatch_711__Fun.
						if (value == null) {
							this._perksTrees = null;
						}
						 else {
							if (global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_2.__hx_current == null) {
								global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_2.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_2();
							}
							
							if (global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun.__hx_current == null) {
								global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun.__hx_current = new global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun();
							}
							
							this._perksTrees = new global::lanvetor.DispatchingDictionary<string, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>>(new global::System.Func<string, string>(global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun_2.__hx_current.Delegate), new global::System.Func<object, global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<global::System.Int32>>>(global::lanvetor.evtedor.clanData.ClanDataBase_Dispatch_711__Fun.__hx_current.Delegate), value);
						}
						
						if ( ! ( ( (this.perksTreesChanged == null) ) ) ) {
							this.perksTreesChanged(this._perksTrees);
						}
						
					}
					 else {
						this._get_perksTrees().Dispatch(path, value);
					}
					
					break;
					
				}
				
				
				case "rating":
				{
					if ( ! ( next ) ) {
						this._rating = global::haxe.lang.Runtime.toInt(value);
						if ( ! ( ( (this.ratingChanged == null) ) ) ) {
							this.ratingChanged(this._rating);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: rating");
					}
					
					break;
					
				}
				
				
				case "tzOffset":
				{
					if ( ! ( next ) ) {
						this._tzOffset = ( ( value == null ) ? ( ( global::System.Nullable<double> ) (null) ) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) ) );
						if ( ! ( ( (this.tzOffsetChanged == null) ) ) ) {
							this.tzOffsetChanged(this._tzOffset);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: tzOffset");
					}
					
					break;
					
				}
				
				
				case "war":
				{
					if ( ! ( next ) ) {
						this._war = ( ( value == null ) ? ( ( global::lanvetor.evtedor.clanData.ClanWarData ) (null) ) : new global::lanvetor.evtedor.clanData.ClanWarData(value) );
						if ( ! ( ( (this.warChanged == null) ) ) ) {
							this.warChanged(this._war);
						}
						
					}
					 else {
						// A deeper war path needs an existing _war, as with clanChest.
						this._get_war().Dispatch(path, value);
					}
					
					break;
					
				}
				
				
				case "warsTotal":
				{
					if ( ! ( next ) ) {
						this._warsTotal = global::haxe.lang.Runtime.toInt(value);
						if ( ! ( ( (this.warsTotalChanged == null) ) ) ) {
							this.warsTotalChanged(this._warsTotal);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: warsTotal");
					}
					
					break;
					
				}
				
				
				case "warsWon":
				{
					if ( ! ( next ) ) {
						this._warsWon = global::haxe.lang.Runtime.toInt(value);
						if ( ! ( ( (this.warsWonChanged == null) ) ) ) {
							this.warsWonChanged(this._warsWon);
						}
						
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: warsWon");
					}
					
					break;
					
				}
				
				
				default:
				{
					// An unknown segment is pushed back, leaving the stack exactly as it was on
					// entry, and false tells the caller that nothing here matched. No field or
					// event is touched.
					path.Push(t);
					return false;
				}
				
			}
			
			// Reached by every matched case that did not throw, including forwarded ones, whatever
			// the child returned.
			return true;
		}
		
	}
}
