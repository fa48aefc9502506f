/*
 * Builds a read-only view of one tutorial action from a dynamic Haxe object. The constructor
 * copies its name and execute strings and turns its args object into a dictionary keyed by
 * integers. The public properties only hand back those stored values through protected getters.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
	public class TutorAction {
		protected Dictionary<int, string> _args;
		protected string _execute;
		protected string _name;
		public TutorAction(object value) {
			object argsObject = haxe.lang.Runtime.getField(value, "args", 1081380189, true);
			Dictionary<int, string> argsMap = new Dictionary<int, string>();
			int index = 0;
			// Each field name of args must parse as an integer key. Names such as "1" and "01"
			// both become 1, and the second Add then throws ArgumentException.
			global::haxe.root.Array keys = haxe.root.Reflect.fields(argsObject);
			while (index < keys.length) {
				string key = global::haxe.lang.Runtime.toString(keys.__get(index));
				++index;
				argsMap.Add(((int)(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(key)))), global::haxe.lang.Runtime.toString(haxe.root.Reflect.field(argsObject, key)));
			}
			this._args = argsMap;
			this._execute = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "execute", 1275922997, true));
			this._name = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
		}
		
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		public string execute {
			get {
				return this._get_execute();
			}
		}
		
		
		public Dictionary<int, string> args {
			get {
				return this._get_args();
			}
		}
		
		
		protected Dictionary<int, string> _get_args() {
			return this._args;
		}
		
		
		protected string _get_execute() {
			return this._execute;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
	}
}
