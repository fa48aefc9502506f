/*
 * Describes one grade of a clan perk read once from a raw object. It holds a cost map from string
 * key to integer amount, an experience value, a required laboratory level and a research time.
 */
namespace lanvetor.evtedor.defData {
	public class ClanPerkGradeDef {
		public ClanPerkGradeDef(object value) {
			unchecked {
				{
					// cost is an object, not a list: its field names become keys and each value is
					// converted with toInt. An object with no fields means an empty cost map.
					var value1 =                     haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
					var res = new System.Collections.Generic.Dictionary<string,int>();
					var _g = 0;
					var _g1 = haxe.root.Reflect.fields(value1);
					while (_g < _g1.length) {
						var key = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						// A repeated key would make Add throw ArgumentException and stop
						// construction.
						res.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(value1, key)));
					}
					this._cost = res;
				}
				
				// Cast from double, which truncates toward zero: 120.6 becomes 120.
				this._exp            =                           ( (int)(haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)) );
				this._requiredLaboratoryLevel                    =                           ( (int)(haxe.lang.Runtime.getField_f(value, "requiredLaboratoryLevel", 1055700914, true)) );
				// Research time stays the double as read, with no rounding.
				this._researchTime                  =                                ( haxe.lang.Runtime.getField_f(value, "researchTime", 422874376, true) );
			}
			
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _cost;
		
		protected int _exp;
		
		protected int _requiredLaboratoryLevel;
		
		protected double _researchTime;

		public double researchTime {
			get {
				return this._get_researchTime();
			}
			
		}
		
		
		public int requiredLaboratoryLevel {
			get {
				return this._get_requiredLaboratoryLevel();
			}
			
		}
		
		
		public int exp {
			get {
				return this._get_exp();
			}
			
		}
		
		
		public System.Collections.Generic.Dictionary<string,int> cost {
			get {
				return this._get_cost();
			}
			
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_cost() {
			return this._cost;
		}
		
		
		protected int _get_exp() {
			return this._exp;
		}
		
		
		protected int _get_requiredLaboratoryLevel() {
			return this._requiredLaboratoryLevel;
		}
		
		
		protected double _get_researchTime() {
			return this._researchTime;
		}
		
	}
}
