/*
 * Holds a card reward that names a definition by defId together with a level. Dispatch applies
 * single-field updates and raises defIdChanged or levelChanged after storing the new value.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class HeroAbilityCardRewardDef : IDispatcher {
		protected string _defId;
				
		protected int _level;
				
		public HeroAbilityCardRewardDef(object value) {
			_defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
			// level is cast to int, so a fractional value is truncated toward zero.
			_level = (int)haxe.lang.Runtime.getField_f(value, "level", 1919096196, true);
		}
		
		public event Action<int> levelChanged;
		
		public event Action<string> defIdChanged;
		
		public int level {
			get {
				return _get_level();
			}
		}
		
		public string defId {
			get {
				return _get_defId();
			}
		}
		
		
		protected string _get_defId() {
			return _defId;
		}
		
		
		protected int _get_level() {
			return _level;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, object value) {
			string id = path.Pop();
			// Example: a stack holding only level sets the level, but if segments lie under level,
			// ultimate is true and the call throws.
			bool ultimate = path.Count > 0;
			switch(id) {
				case "defId":{
					if (!ultimate) {
						var val = haxe.lang.Runtime.toString(value);
						_defId = val;
						if (defIdChanged != null) {
							defIdChanged(val);
						}
						
					} else {
						throw new global::System.Exception("Invalid change dispatch: defId");
					}
					
					break;
				}
				
				case "level":{
					if (!ultimate) {
						var val1 = haxe.lang.Runtime.toInt(value);
						_level = val1;
						if (levelChanged != null) {
							levelChanged(val1);
						}
						
					} else {
						throw new global::System.Exception("Invalid change dispatch: level");
					}
					
					break;
				}
				
				default:{
					// Unmatched names are pushed back and false is returned.
					path.Push(id);
					return false;
				}
				
			}
			
			return true;
		}
	}
}
