/*
 * Keeps a dictionary that is first filled from the fields of a dynamic source object and then
 * receives path-addressed updates. ItemChanged is raised after each change made at this level.
 */
using haxe.root;

namespace lanvetor {
	public class DispatchingDictionary<K, V, VD> : global::System.Collections.Generic
				.Dictionary<K, V>, global::lanvetor.IDispatcher {
		
		
		public DispatchingDictionary(global::System.Func<string, K> convertKey, global::System.Func<object, V> convertValue, object src) {
			this.convertKey = convertKey;
			this.convertValue = convertValue;
			{
				int _g1 = 0;
				global::haxe.root.Array<object> _g = global::haxe.root.Reflect.fields(src);
				while (( _g1 < _g.length )) {
					string key = global::haxe.lang.Runtime.toString(_g[_g1]);
					 ++ _g1;
					// Each field name and value is converted, and assigning through the indexer
					// means a repeated converted key keeps the last value.
					this[convertKey(key)] = convertValue(global::haxe.root.Reflect.field(src, key));
				}
				
			}
		}
		
		
		public  event global::System.Action<K, VD> ItemChanged;
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// The path is consumed from its top. While segments remain, the update goes to the
			// value stored under this key, which must implement IDispatcher.
			string key = path.Pop();
			if (( path.Count > 0 )) {
				return ((global::lanvetor.IDispatcher) ((object) (this[this.convertKey(key)]) )).Dispatch(path, value);
			}
			
			K nkey = this.convertKey(key);
			// A null value removes the key and reports default(VD). Otherwise the converted value
			// is stored and then cast to VD for the event.
			if (( value == null )) {
				this.Remove(nkey);
				global::System.Action<K, VD> removedHandler = this.ItemChanged;
				if (( ( removedHandler != null ) )) {
					this.ItemChanged(nkey, default(VD));
				}
				
			}
			else {
				V nvalue = this.convertValue(value);
				this[nkey] = nvalue;
				global::System.Action<K, VD> changedHandler = this.ItemChanged;
				if (( ( changedHandler != null ) )) {
					this.ItemChanged(nkey, ((VD) ((object) (nvalue)) ));
				}
				
			}
			
			return true;
		}
		
		
		protected System.Func<string, K> convertKey;
		
		protected System.Func<object, V> convertValue;
		
	}
}
