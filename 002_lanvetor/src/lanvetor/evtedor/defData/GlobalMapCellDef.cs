/*
 * Parses one cell of the global map from a dynamic object and keeps the result read-only. Only
 * coords and type are read unconditionally. Every other field is read only when present and
 * otherwise stays null; for cooldownTime that means a null Nullable<double> rather than 0. Nested
 * parts go to RestrictionsDef and the Vector type, two objects become dictionaries, and openCells
 * becomes a string array. Each subclass here calls this constructor first and then reads its own
 * extra fields from the same object.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class GlobalMapCellDef {
		protected string _battleReportIcon;
		/// <summary>
		/// Parsed from "buyRestriction" only when present; null means the cell carries no buy
		/// restriction object.
		/// </summary>
		protected evtedor.defData.RestrictionsDef _buyRestriction;
		protected string _captureTutorialStage;
		/// <summary>
		/// This is Nullable so that a missing cooldownTime can be told apart from an explicit 0.
		/// </summary>
		protected Nullable<double> _cooldownTime;
		protected lanvetor.evtedor.vector.Vector _coords;
		/// <summary>
		/// Maps string keys to integer amounts; it is null when the source has no "cost" field, not
		/// an empty dictionary.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, int> _cost;
		protected evtedor.defData.RestrictionsDef _fogRestriction;
		protected System.Collections.Generic.Dictionary<string, string> _location;
		protected string _npcDefaultMapId;
		protected string _npcPack;
		/// <summary>
		/// An array of strings copied from "openCells"; it is null when the field is absent and
		/// zero-length when the field is present but empty.
		/// </summary>
		protected string[] _openCells;
		protected string _owner;
		protected string _prefabId;
		protected string _type;

		public GlobalMapCellDef (object value) {
			if (haxe.root.Reflect.hasField(value, "battleReportIcon")) {
				_battleReportIcon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battleReportIcon", 146553253, true));
			}
			if (haxe.root.Reflect.hasField(value, "buyRestriction")) {
				_buyRestriction = new evtedor.defData.RestrictionsDef(haxe.lang.Runtime.getField(value, "buyRestriction", 443260518, true));
			}
			if (haxe.root.Reflect.hasField(value, "captureTutorialStage")) {
				_captureTutorialStage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "captureTutorialStage", 903221722, true));
			}
			if (haxe.root.Reflect.hasField(value, "cooldownTime")) {
				// The cast wraps the converted double, so a present field set to 0 yields 0, not
				// null.
				_cooldownTime = ((Nullable<double>)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "cooldownTime", 763295064, true))));
			}
			// Read without a presence check and handed directly to the Vector constructor.
			_coords = new lanvetor.evtedor.vector.Vector(haxe.lang.Runtime.getField(value, "coords", 1216652318, true));
			if (haxe.root.Reflect.hasField(value, "cost")) {
				object costSource = haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
				System.Collections.Generic.Dictionary<string, int> costResult = new System.Collections.Generic.Dictionary<string, int>();
				int costIndex = 0;
				haxe.root.Array costKeys = haxe.root.Reflect.fields(costSource);
				while ((costIndex < costKeys.length)) {
					string key = haxe.lang.Runtime.toString(costKeys.__get(costIndex));
					costIndex = (costIndex + 1);
					// Values are converted with toInt, and the dictionary takes keys in the order
					// that Reflect.fields lists them.
					costResult.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(costSource, key)));
				}
				_cost = costResult;
			}
			if (haxe.root.Reflect.hasField(value, "fogRestriction")) {
				// Built the same way as buyRestriction, but from "fogRestriction"; the two
				// restrictions are separate objects.
				_fogRestriction = new evtedor.defData.RestrictionsDef(haxe.lang.Runtime.getField(value, "fogRestriction", 1663583662, true));
			}
			if (haxe.root.Reflect.hasField(value, "location")) {
				object locationSource = haxe.lang.Runtime.getField(value, "location", 1699114549, true);
				System.Collections.Generic.Dictionary<string, string> locationResult = new System.Collections.Generic.Dictionary<string, string>();
				int locationIndex = 0;
				haxe.root.Array locationKeys = haxe.root.Reflect.fields(locationSource);
				while ((locationIndex < locationKeys.length)) {
					string key = haxe.lang.Runtime.toString(locationKeys.__get(locationIndex));
					locationIndex = (locationIndex + 1);
					// Unlike cost, the location values are kept as strings, which gives a
					// string-to-string dictionary.
					locationResult.Add(key, haxe.lang.Runtime.toString(haxe.root.Reflect.field(locationSource, key)));
				}
				_location = locationResult;
			}
			// npcDefaultMapId and npcPack are separate optional strings, and either can be null on
			// its own.
			if (haxe.root.Reflect.hasField(value, "npcDefaultMapId")) {
				_npcDefaultMapId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "npcDefaultMapId", 703682711, true));
			}
			if (haxe.root.Reflect.hasField(value, "npcPack")) {
				_npcPack = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "npcPack", 1544020314, true));
			}
			if (haxe.root.Reflect.hasField(value, "openCells")) {
				haxe.root.Array items = ((haxe.root.Array)(haxe.lang.Runtime.getField(value, "openCells", 921025639, true)));
				int count = items.length;
				string[] cells = new string[count];
				// The post-decrement loop writes index 2, then 1, then 0 for three cells, so the
				// source order is kept.
				while ((count-- > 0)) {
					cells[count] = haxe.lang.Runtime.toString(items.__get(count));
				}
				_openCells = cells;
			}
			if (haxe.root.Reflect.hasField(value, "owner")) {
				_owner = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "owner", 947296307, true));
			}
			if (haxe.root.Reflect.hasField(value, "prefabId")) {
				_prefabId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "prefabId", 1744026495, true));
			}
			// Read last and unconditionally; no other field here depends on it, so its position in
			// the constructor does not matter.
			_type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
		}

		protected string _get_battleReportIcon () {
			return this._battleReportIcon;
		}

		protected evtedor.defData.RestrictionsDef _get_buyRestriction () {
			return _buyRestriction;
		}

		protected string _get_captureTutorialStage () {
			return this._captureTutorialStage;
		}

		protected Nullable<double> _get_cooldownTime () {
			return this._cooldownTime;
		}

		/// <summary>
		/// Returns the stored Vector itself, not a copy.
		/// </summary>
		protected lanvetor.evtedor.vector.Vector _get_coords () {
			return _coords;
		}

		/// <summary>
		/// Returns the stored dictionary itself, so a caller's changes to cost affect every later
		/// reader of this cell.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, int> _get_cost () {
			return this._cost;
		}

		protected evtedor.defData.RestrictionsDef _get_fogRestriction () {
			return _fogRestriction;
		}

		protected System.Collections.Generic.Dictionary<string, string> _get_location () {
			return this._location;
		}

		protected string _get_npcDefaultMapId () {
			return this._npcDefaultMapId;
		}

		protected string _get_npcPack () {
			return this._npcPack;
		}

		/// <summary>
		/// Returns the same array instance, so elements written by a caller are visible through
		/// later openCells reads.
		/// </summary>
		protected string[] _get_openCells () {
			return this._openCells;
		}

		protected string _get_owner () {
			return this._owner;
		}

		protected string _get_prefabId () {
			return this._prefabId;
		}

		protected string _get_type () {
			return this._type;
		}

		public string type {
			get {
				return _get_type();
			}
		}

		public string prefabId {
			get {
				return _get_prefabId();
			}
		}

		public string owner {
			get {
				return _get_owner();
			}
		}

		public string[] openCells {
			get {
				return _get_openCells();
			}
		}

		public string npcPack {
			get {
				return _get_npcPack();
			}
		}

		public string npcDefaultMapId {
			get {
				return _get_npcDefaultMapId();
			}
		}

		public System.Collections.Generic.Dictionary<string, string> location {
			get {
				return _get_location();
			}
		}

		public evtedor.defData.RestrictionsDef fogRestriction {
			get {
				return _get_fogRestriction();
			}
		}

		public System.Collections.Generic.Dictionary<string, int> cost {
			get {
				return _get_cost();
			}
		}

		public lanvetor.evtedor.vector.Vector coords {
			get {
				return _get_coords();
			}
		}

		public Nullable<double> cooldownTime {
			get {
				return _get_cooldownTime();
			}
		}

		public string captureTutorialStage {
			get {
				return _get_captureTutorialStage();
			}
		}

		public evtedor.defData.RestrictionsDef buyRestriction {
			get {
				return _get_buyRestriction();
			}
		}

		public string battleReportIcon {
			get {
				return _get_battleReportIcon();
			}
		}
	}
}
