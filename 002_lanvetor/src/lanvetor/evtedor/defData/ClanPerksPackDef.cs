/*
 * Describes one pack of clan perks. It holds display text, an icon, a grade increment value, an
 * ordered list of grade definitions, and two lists of pack ids that link this pack to others. The
 * linked ids are plain strings: nothing in this class resolves them to packs or checks that they
 * exist. Every field is set once in the constructor and read through getter-only properties.
 */
namespace lanvetor.evtedor.defData {
	using System;
	public class ClanPerksPackDef {
		public ClanPerksPackDef(object value) {
			unchecked {
				this._description      =                                 (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "description", 1595738364, true)) );
				// Kept as the raw double, and nothing in this class applies it to the grades.
				this._gradeIncValue       =                                ( haxe.lang.Runtime.getField_f(value, "gradeIncValue", 170093994, true) );
				{
					// Grades keep source order through the reverse fill, so grades[0] is the first
					// grade in the data. Each element is parsed by ClanPerkGradeDef.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "grades", 316291004, true)) );
					var len = value1.length;
					var res = new lanvetor.evtedor.defData.ClanPerkGradeDef[len];
					while (--len > -1) {
						var val = value1.__get(len);
						var val1 = ( new ClanPerkGradeDef(val) );
						res[len] = val1;
					}
					this._grades = res;
				}
				
				this._icon           =                                 (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "icon", 1169352569, true)) );
				{
					// Ids are converted with the runtime's toString, and an empty list gives an
					// empty array.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "nextPackIds", 401107500, true)) );
					var len = value1.length;
					var res = new string[len];
					while (--len > -1) {
						var val = value1.__get(len);
						var val1 = ( haxe.lang.Runtime.toString(val) );
						res[len] = val1;
					}
					this._nextPackIds = res;
				}
				
				this._perkEffectId            =                                 (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "perkEffectId", 358508506, true)) );
				{
					// Built exactly like nextPackIds, but from the prefPackIds key.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "prefPackIds", 348147260, true)) );
					var len = value1.length;
					var res = new string[len];
					while (--len > -1) {
						var val = value1.__get(len);
						var val1 = ( haxe.lang.Runtime.toString(val) );
						res[len] = val1;
					}
					this._prefPackIds = res;
				}
				
				this._title        =      (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "title", 272307608, true)) );
			}
			
		}
		
		
		protected string _description;
		
		protected double _gradeIncValue;
		
		protected lanvetor.evtedor.defData.ClanPerkGradeDef[] _grades;
		
		protected string _icon;
		
		protected string[] _nextPackIds;
		
		protected string _perkEffectId;
		
		protected string[] _prefPackIds;
		
		protected string _title;

		public string title {
			get {
				return this._get_title();
			}
			
		}
		
		
		/// <summary>
		/// Returns the stored array itself, so edits by a caller reach every reader of this pack.
		/// </summary>
		public string[] prefPackIds {
			get {
				return this._get_prefPackIds();
			}
			
		}
		
		
		public string perkEffectId {
			get {
				return this._get_perkEffectId();
			}
			
		}
		
		
		public string[] nextPackIds {
			get {
				return this._get_nextPackIds();
			}
			
		}
		
		
		public string icon {
			get {
				return this._get_icon();
			}
			
		}
		
		
		/// <summary>
		/// The same holds for grades: the array and its ClanPerkGradeDef elements are shared, not
		/// copied.
		/// </summary>
		public lanvetor.evtedor.defData.ClanPerkGradeDef[] grades {
			get {
				return this._get_grades();
			}
			
		}
		
		
		public double gradeIncValue {
			get {
				return this._get_gradeIncValue();
			}
			
		}
		
		
		public string description {
			get {
				return this._get_description();
			}
			
		}
		
		
		protected string _get_description() {
			return this._description;
		}
		
		
		protected double _get_gradeIncValue() {
			return this._gradeIncValue;
		}
		
		
		protected lanvetor.evtedor.defData.ClanPerkGradeDef[] _get_grades() {
			return this._grades;
		}
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		protected string[] _get_nextPackIds() {
			return this._nextPackIds;
		}
		
		
		protected string _get_perkEffectId() {
			return this._perkEffectId;
		}
		
		
		protected string[] _get_prefPackIds() {
			return this._prefPackIds;
		}
		
		
		protected string _get_title() {
			return this._title;
		}
		
	}
}
