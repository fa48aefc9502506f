/*
 * Reads hero part settings from a raw object once, in the constructor: a consumable id, two
 * integers, an array of min/max elements and an integer array of required parts. Both arrays are
 * built by walking the raw Haxe array from its last index down to zero, which keeps the original
 * order. Only getters are exposed, so nothing here changes the values after construction.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroPartSettingDef {
		
		public HeroPartSettingDef(Object value) {
			this._consumableId = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "consumableId", 103682910, true)) );
			// duplicateHeroParts and requiredParts are read without a hasField check, so both must
			// be present as arrays.
			global::haxe.root.Array rawParts = ((global::haxe.root.Array) (Runtime.getField(value, "duplicateHeroParts", 560419771, true)) );
			int partCount = rawParts.length;
			lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] parts = new lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[partCount];
			// Counting down fills the slots from the end. A raw array of length 3 gives i = 2, 1,
			// 0, and each element lands at its own index. An empty array yields a zero-length
			// result.
			while (( partCount > 0 )) {
				int i = --partCount;
				parts[i] = new lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element(((Object) (rawParts.__get(i)) ));
			}
			
			this._duplicateHeroParts = parts;
			this._numPartsForConsumable = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "numPartsForConsumable", 531106738, true))) );
			this._partSacrificeExp = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "partSacrificeExp", 483365375, true))) );
			global::haxe.root.Array rawRequired = ((global::haxe.root.Array) (Runtime.getField(value, "requiredParts", 1981421377, true)) );
			int requiredCount = rawRequired.length;
			int[] required = new int[requiredCount];
			while (( requiredCount > 0 )) {
				int j = --requiredCount;
				// Each entry is converted with Runtime.toInt, so numeric entries become ints in
				// the same positions.
				required[j] = ((int) (global::haxe.lang.Runtime.toInt(rawRequired.__get(j))) );
			}
			
			this._requiredParts = required;
		}
		
		
		/// <summary>
		/// Returns the stored array itself, so a caller that writes into it changes this definition
		/// for every other reader.
		/// </summary>
		public int[] requiredParts{
			get{
				return this._get_requiredParts();
			}
		}
		
		
		public int partSacrificeExp{
			get{
				return this._get_partSacrificeExp();
			}
		}
		
		
		public int numPartsForConsumable{
			get{
				return this._get_numPartsForConsumable();
			}
		}
		
		
		public lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] duplicateHeroParts{
			get{
				return this._get_duplicateHeroParts();
			}
		}
		
		
		public string consumableId{
			get{
				return this._get_consumableId();
			}
		}
		
		
		protected  string _get_consumableId(){
			return this._consumableId;
		}
		
		
		protected  lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] _get_duplicateHeroParts(){
			return this._duplicateHeroParts;
		}
		
		
		protected  int _get_numPartsForConsumable(){
			return this._numPartsForConsumable;
		}
		
		
		protected  int _get_partSacrificeExp(){
			return this._partSacrificeExp;
		}
		
		
		protected  int[] _get_requiredParts(){
			return this._requiredParts;
		}
		
		
		protected  string _consumableId;
		
		protected  lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] _duplicateHeroParts;
		
		protected  int _numPartsForConsumable;
		
		protected  int _partSacrificeExp;
		
		protected  int[] _requiredParts;
	}
}
