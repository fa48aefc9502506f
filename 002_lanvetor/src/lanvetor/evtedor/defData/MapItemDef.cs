/*
 * Base definition for map items, built from one dynamic object in the constructor. Required fields
 * are read unconditionally. Optional ones are guarded by Reflect.hasField and stay null when
 * absent, which is why some are Nullable<double> or Nullable<int>. Level definitions come from the
 * virtual _init_levels hook, called part-way through the constructor so subclasses such as
 * LockedAreaDef can choose the level type. Properties are getter-only and return the stored
 * fields, with collections shared by reference.
 */
using System;
using haxe.lang;

using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.defData {
	public class MapItemDef {
		public MapItemDef(object value) {
			_battleType = Runtime.toString(Runtime.getField(value, "battleType", 1517674514, true));
			// buildCost is required, and each field becomes an entry via Runtime.toInt. For
			// example, {"k": 120} gives buildCost["k"] == 120.
			object buildCostObj = Runtime.getField(value, "buildCost", 1644229787, true);
			global::System.Collections.Generic.Dictionary<string, int> buildCostMap = new global::System.Collections.Generic.Dictionary<string, int>();
			int buildCostIndex = 0;
			global::haxe.root.Array buildCostKeys = global::haxe.root.Reflect.fields(buildCostObj);
			while (buildCostIndex < buildCostKeys.length) {
				string buildCostKey = Runtime.toString(buildCostKeys.__get(buildCostIndex));
				buildCostIndex++;
				buildCostMap.Add(buildCostKey, Runtime.toInt(global::haxe.root.Reflect.field(buildCostObj, buildCostKey)));
			}
			_buildCost = buildCostMap;
			// buildDuration keeps its default null when the key is missing, which readers can tell
			// apart from a present value of 0.
			if (global::haxe.root.Reflect.hasField(value, "buildDuration")) {
				_buildDuration = ((global::System.Nullable<double>) (Runtime.toDouble(Runtime.getField(value, "buildDuration", 257852578, true))) );
			}
			// buildExp is required and truncated toward zero by the int cast, so 10.8 becomes 10.
			_buildExp = ((int) (Runtime.getField_f(value, "buildExp", 1403820559, true)) );
			_canBuy = Runtime.toBool(Runtime.getField(value, "canBuy", 941289750, true));
			_canMove = Runtime.toBool(Runtime.getField(value, "canMove", 1723386689, true));
			_desc = Runtime.toString(Runtime.getField(value, "desc", 1114005073, true));
			if (global::haxe.root.Reflect.hasField(value, "destroyedPrefabId")) {
				_destroyedPrefabId = Runtime.toString(Runtime.getField(value, "destroyedPrefabId", 1627238520, true));
			}
			// Like buildDuration, expireDuration stays null when absent.
			if (global::haxe.root.Reflect.hasField(value, "expireDuration")) {
				_expireDuration = ((global::System.Nullable<double>) (Runtime.toDouble(Runtime.getField(value, "expireDuration", 1748911699, true))) );
			}
			_icon = Runtime.toString(Runtime.getField(value, "icon", 1169352569, true));
			// _init_levels is virtual and called from this constructor, so an override runs before
			// the derived constructor body and sees the derived class's own fields at their
			// defaults. The levels field must be a Haxe Array. It is read after icon and before
			// marketType, so a throwing override stops construction here.
			_levels = this._init_levels(((global::haxe.root.Array) (Runtime.getField(value, "levels", 609205871, true)) ));
			_marketType = Runtime.toString(Runtime.getField(value, "marketType", 193340054, true));
			// marketWeight stays null, not 0, when the key is absent.
			if (global::haxe.root.Reflect.hasField(value, "marketWeight")) {
				_marketWeight = ((global::System.Nullable<int>) (Runtime.toInt(Runtime.getField(value, "marketWeight", 1035227220, true))) );
			}
			// materialBuildCost is optional as a whole. When missing, the field stays null rather
			// than becoming an empty dictionary, so readers must check for null. When present, it
			// is built exactly like buildCost.
			if (global::haxe.root.Reflect.hasField(value, "materialBuildCost")) {
				object materialCostObj = Runtime.getField(value, "materialBuildCost", 171387636, true);
				global::System.Collections.Generic.Dictionary<string, int> materialCostMap = new global::System.Collections.Generic.Dictionary<string, int>();
				int materialIndex = 0;
				global::haxe.root.Array materialKeys = global::haxe.root.Reflect.fields(materialCostObj);
				while (materialIndex < materialKeys.length) {
					string materialKey = Runtime.toString(materialKeys.__get(materialIndex));
					materialIndex++;
					materialCostMap.Add(materialKey, Runtime.toInt(global::haxe.root.Reflect.field(materialCostObj, materialKey)));
				}
				_materialBuildCost = materialCostMap;
			}
			_name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
			// openGraph, preloadPrefabId, removeDescription, removeTitle and slotType all follow
			// the same rule: read only if present, otherwise null.
			if (global::haxe.root.Reflect.hasField(value, "openGraph")) {
				_openGraph = Runtime.toString(Runtime.getField(value, "openGraph", 219119396, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "preloadPrefabId")) {
				_preloadPrefabId = Runtime.toString(Runtime.getField(value, "preloadPrefabId", 93532264, true));
			}
			// rank stays null when absent; a present value is converted with Runtime.toInt.
			if (global::haxe.root.Reflect.hasField(value, "rank")) {
				_rank = ((global::System.Nullable<int>) (Runtime.toInt(Runtime.getField(value, "rank", 1269058988, true))) );
			}
			if (global::haxe.root.Reflect.hasField(value, "removeDescription")) {
				_removeDescription = Runtime.toString(Runtime.getField(value, "removeDescription", 426615576, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "removeTitle")) {
				_removeTitle = Runtime.toString(Runtime.getField(value, "removeTitle", 242152116, true));
			}
			// restriction is wrapped in a RestrictionsDef only when the key exists; otherwise the
			// property returns null.
			if (global::haxe.root.Reflect.hasField(value, "restriction")) {
				_restriction = new lanvetor.evtedor.defData.RestrictionsDef(Runtime.getField(value, "restriction", 996864012, true));
			}
			_shortDesc = Runtime.toString(Runtime.getField(value, "shortDesc", 321453293, true));
			// size is required and truncated toward zero like buildExp.
			_size = ((int) (Runtime.getField_f(value, "size", 1280549057, true)) );
			if (global::haxe.root.Reflect.hasField(value, "slotType")) {
				_slotType = Runtime.toString(Runtime.getField(value, "slotType", 548525016, true));
			}
			_type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
		}
		
		public string battleType {
			get { return _get_battleType(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> buildCost {
			get { return _get_buildCost(); }
		}
		
		public global::System.Nullable<double> buildDuration {
			get { return _get_buildDuration(); }
		}
		
		public int buildExp {
			get { return _get_buildExp(); }
		}
		
		public bool canBuy {
			get { return _get_canBuy(); }
		}
		
		public bool canMove {
			get { return _get_canMove(); }
		}
		
		public string desc {
			get { return _get_desc(); }
		}
		
		public string destroyedPrefabId {
			get { return _get_destroyedPrefabId(); }
		}
		
		public global::System.Nullable<double> expireDuration {
			get { return _get_expireDuration(); }
		}
		
		public string icon {
			get { return _get_icon(); }
		}
		
		/// <summary>
		/// The returned array may have a narrower runtime element type, such as
		/// LockedAreaLevelDef[]. Storing a plain MapItemLevelDef into it would then throw
		/// ArrayTypeMismatchException.
		/// </summary>
		public lanvetor.evtedor.defData.MapItemLevelDef[] levels {
			get { return _get_levels(); }
		}
		
		public string marketType {
			get { return _get_marketType(); }
		}
		
		public global::System.Nullable<int> marketWeight {
			get { return _get_marketWeight(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> materialBuildCost {
			get { return _get_materialBuildCost(); }
		}
		
		public string name {
			get { return _get_name(); }
		}
		
		public string openGraph {
			get { return _get_openGraph(); }
		}
		
		public string preloadPrefabId {
			get { return _get_preloadPrefabId(); }
		}
		
		public global::System.Nullable<int> rank {
			get { return _get_rank(); }
		}
		
		public string removeDescription {
			get { return _get_removeDescription(); }
		}
		
		public string removeTitle {
			get { return _get_removeTitle(); }
		}
		
		public lanvetor.evtedor.defData.RestrictionsDef restriction {
			get { return _get_restriction(); }
		}
		
		public string shortDesc {
			get { return _get_shortDesc(); }
		}
		
		public int size {
			get { return _get_size(); }
		}
		
		public string slotType {
			get { return _get_slotType(); }
		}
		
		public string type {
			get { return _get_type(); }
		}
		
		protected string _battleType;
		protected global::System.Collections.Generic.Dictionary<string, int> _buildCost;
		protected global::System.Nullable<double> _buildDuration;
		protected int _buildExp;
		protected bool _canBuy;
		protected bool _canMove;
		protected string _desc;
		protected string _destroyedPrefabId;
		protected global::System.Nullable<double> _expireDuration;
		protected string _icon;
		protected lanvetor.evtedor.defData.MapItemLevelDef[] _levels;
		protected string _marketType;
		protected global::System.Nullable<int> _marketWeight;
		protected global::System.Collections.Generic.Dictionary<string, int> _materialBuildCost;
		protected string _name;
		protected string _openGraph;
		protected string _preloadPrefabId;
		protected global::System.Nullable<int> _rank;
		protected string _removeDescription;
		protected string _removeTitle;
		protected lanvetor.evtedor.defData.RestrictionsDef _restriction;
		protected string _shortDesc;
		protected int _size;
		protected string _slotType;
		protected string _type;
		
		protected string _get_battleType() {
			return this._battleType;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_buildCost() {
			return this._buildCost;
		}
		
		protected global::System.Nullable<double> _get_buildDuration() {
			return this._buildDuration;
		}
		
		protected int _get_buildExp() {
			return this._buildExp;
		}
		
		protected bool _get_canBuy() {
			return this._canBuy;
		}
		
		protected bool _get_canMove() {
			return this._canMove;
		}
		
		protected string _get_desc() {
			return this._desc;
		}
		
		protected string _get_destroyedPrefabId() {
			return this._destroyedPrefabId;
		}
		
		protected global::System.Nullable<double> _get_expireDuration() {
			return this._expireDuration;
		}
		
		protected string _get_icon() {
			return this._icon;
		}
		
		protected lanvetor.evtedor.defData.MapItemLevelDef[] _get_levels() {
			return this._levels;
		}
		
		/// <summary>
		/// This is the default level builder. Each raw level goes through ChildClassFactory.create
		/// with the MapItemLevelDef type name and is cast back, so a result of another type throws
		/// InvalidCastException. The array is filled from the last index down to keep source order,
		/// and an empty levels array gives an empty result.
		/// </summary>
		protected virtual lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelsArray = ((global::haxe.root.Array) (value) );
			int levelCount = levelsArray.length;
			lanvetor.evtedor.defData.MapItemLevelDef[] levelDefs = new lanvetor.evtedor.defData.MapItemLevelDef[levelCount];
			while (levelCount-- > 0) {
				levelDefs[levelCount] = ((lanvetor.evtedor.defData.MapItemLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.MapItemLevelDef", levelsArray.__get(levelCount))) );
			}
			return levelDefs;
		}
		
		protected string _get_marketType() {
			return this._marketType;
		}
		
		protected global::System.Nullable<int> _get_marketWeight() {
			return this._marketWeight;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_materialBuildCost() {
			return this._materialBuildCost;
		}
		
		protected string _get_name() {
			return this._name;
		}
		
		protected string _get_openGraph() {
			return this._openGraph;
		}
		
		protected string _get_preloadPrefabId() {
			return this._preloadPrefabId;
		}
		
		protected global::System.Nullable<int> _get_rank() {
			return this._rank;
		}
		
		protected string _get_removeDescription() {
			return this._removeDescription;
		}
		
		protected string _get_removeTitle() {
			return this._removeTitle;
		}
		
		protected lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
		protected string _get_shortDesc() {
			return this._shortDesc;
		}
		
		protected int _get_size() {
			return this._size;
		}
		
		protected string _get_slotType() {
			return this._slotType;
		}
		
		protected string _get_type() {
			return this._type;
		}
		
	}
}
