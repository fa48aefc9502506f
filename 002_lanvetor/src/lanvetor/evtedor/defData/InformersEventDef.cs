/*
 * Reads the informers event definition: a time window, a drop chance, a consumable id, two counts,
 * a saveDamage flag and a table of per-headquarters settings. The headquarters table comes from an
 * object whose field names are numbers. Each name is parsed to an int key, and its value becomes
 * an InformersHqDef, which in turn builds its own option table. Everything is read in the
 * constructor, and only getters are exposed.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class InformersEventDef {
		
		public InformersEventDef(Object value) {
			this._dropChance = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "dropChance", 1994524547, true)) );
			this._endTime = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "endTime", 790726024, true)) );
			// headquarterDependent is read without a hasField check and must be an object whose
			// field names parse as integers.
			Object hqData = ((Object) (Runtime.getField(value, "headquarterDependent", 358999379, true)) );
			global::System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.InformersHqDef> dictHQ = new global::System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.InformersHqDef>();
			{
				int index = 0;
				// Reflect.fields lists the object's own field names, and the loop visits each one
				// once, in the order returned.
				global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(hqData);
				while (( index < fieldNames.length )) {
					string field = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					 ++ index;
					// Example: a field named "3" becomes key 3. Std.parseInt also accepts forms
					// such as "03", so two names that parse to the same int would make
					// Dictionary.Add throw ArgumentException for the duplicate key.
					dictHQ.Add(((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(field))) ), new lanvetor.evtedor.defData.InformersHqDef(((Object) (global::haxe.root.Reflect.field(hqData, field)) )));
				}
				
			}
			
			this._headquarterDependent = dictHQ;
			this._informersConsumableId = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "informersConsumableId", 391731803, true)) );
			this._luckyInformersCount = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "luckyInformersCount", 1214755898, true))) );
			this._minSquadsCountForLuck = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "minSquadsCountForLuck", 257365078, true))) );
			// saveDamage is a flag, so it goes through Runtime.toBool rather than being read as a
			// number with getField_f.
			this._saveDamage = global::haxe.lang.Runtime.toBool(Runtime.getField(value, "saveDamage", 1721637772, true));
			this._startTime = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "startTime", 99632527, true)) );
		}
		
		
		public double startTime{
			get{
				return this._get_startTime();
			}
		}
		
		
		public bool saveDamage{
			get{
				return this._get_saveDamage();
			}
		}
		
		
		public int minSquadsCountForLuck{
			get{
				return this._get_minSquadsCountForLuck();
			}
		}
		
		
		public int luckyInformersCount{
			get{
				return this._get_luckyInformersCount();
			}
		}
		
		
		public string informersConsumableId{
			get{
				return this._get_informersConsumableId();
			}
		}
		
		
		/// <summary>
		/// Returns the dictionary built in the constructor itself, so changes a caller makes are
		/// seen by every other reader.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.InformersHqDef> headquarterDependent{
			get{
				return this._get_headquarterDependent();
			}
		}
		
		
		public double endTime{
			get{
				return this._get_endTime();
			}
		}
		
		
		public double dropChance{
			get{
				return this._get_dropChance();
			}
		}
		
		
		protected  double _get_dropChance(){
			return this._dropChance;
		}
		
		
		protected  double _get_endTime(){
			return this._endTime;
		}
		
		
		protected  System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.InformersHqDef> _get_headquarterDependent(){
			return this._headquarterDependent;
		}
		
		
		protected  string _get_informersConsumableId(){
			return this._informersConsumableId;
		}
		
		
		protected  int _get_luckyInformersCount(){
			return this._luckyInformersCount;
		}
		
		
		protected  int _get_minSquadsCountForLuck(){
			return this._minSquadsCountForLuck;
		}
		
		
		protected  bool _get_saveDamage(){
			return this._saveDamage;
		}
		
		
		protected  double _get_startTime(){
			return this._startTime;
		}
		
		
		protected  double _dropChance;
		
		protected  double _endTime;
		
		protected  System.Collections.Generic.Dictionary<int, lanvetor.evtedor.defData.InformersHqDef> _headquarterDependent;
		
		protected  string _informersConsumableId;
		
		protected  int _luckyInformersCount;
		
		protected  int _minSquadsCountForLuck;
		
		protected  bool _saveDamage;
		
		protected  double _startTime;
	}
}
