/*
 * Reads chest and dailySession as required values and desc and hidesChest as optional strings from
 * a dynamic object, keeping them for read-only access through the properties.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class UniqueFreeChestsDef {
		protected string _chest;
		protected int _dailySession;
		protected string _desc;
		protected string _hidesChest;
		public UniqueFreeChestsDef(object value) {
			this._chest = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			// getField_f yields a double and the cast truncates toward zero, so 3.9 is stored as 3
			// and -1.5 as -1.
			this._dailySession = ((int)(haxe.lang.Runtime.getField_f(value, "dailySession", 1228020861, true)) );
			// desc and hidesChest stay null when their keys are absent.
			if (haxe.root.Reflect.hasField(value, "desc")) {
				this._desc = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "hidesChest")) {
				this._hidesChest = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "hidesChest", 920635280, true));
			}
			
		}
		
		
		public string hidesChest {
			get {
				return this._get_hidesChest();
			}
		}
		
		
		public string desc {
			get {
				return this._get_desc();
			}
		}
		
		
		public int dailySession {
			get {
				return this._get_dailySession();
			}
		}
		
		
		public string chest {
			get {
				return this._get_chest();
			}
		}
		
		
		protected string _get_chest() {
			return this._chest;
		}
		
		
		protected int _get_dailySession() {
			return this._dailySession;
		}
		
		
		protected string _get_desc() {
			return this._desc;
		}
		
		
		protected string _get_hidesChest() {
			return this._hidesChest;
		}
		
		
	}
}
