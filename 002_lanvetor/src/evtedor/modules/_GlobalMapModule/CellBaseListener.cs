/*
 * Watches map item changes and asks the global map module to try opening the clan base cell. That
 * happens only when a headquarters item changes level on the primary owned map. The add, remove
 * and state callbacks do nothing. The rest of the class serves runtime lookups by name hash: it
 * reads and writes the two fields and calls the four callbacks dynamically, passing unknown hashes
 * to the base class.
 */
using haxe.root;
using haxe.io;
using haxe.ds;
using System;

namespace evtedor.modules._GlobalMapModule {
	using evtedor.modules;
	using haxe.ds;
	public class CellBaseListener : haxe.lang.HxObject, IMapChangeListener {
		
		/// <summary>
		/// Builds an instance with both fields left null.
		/// </summary>
		public CellBaseListener(haxe.lang.EmptyObject empty){
		}
		
		
		/// <summary>
		/// Both references are kept for the whole life of the listener: mapStorage for the type and
		/// ownership checks, globalMap for the open call.
		/// </summary>
		public CellBaseListener(StateMapStorage mapStorage, GlobalMapModule globalMap) {
			unchecked {
				#line 13 "src/evtedor/modules/GlobalMapModule.hx"
				this.mapStorage = mapStorage;
				#line 14 "src/evtedor/modules/GlobalMapModule.hx"
				this.globalMap = globalMap;
			}
			#line 12 "src/evtedor/modules/GlobalMapModule.hx"
		}
		
		
		public virtual   void itemAdded(object a) {
		}
		
		
		public virtual   void itemRemoved(object a) {
		}
		
		
		public virtual   void itemStateChanged(object a, object _1) {
		}
		
		
		/// <summary>
		/// oldLevel is ignored, so any level change counts, whether up or down.
		/// </summary>
		public virtual   void itemLevelChanged(object item, int oldLevel) {
			unchecked {
				#line 21 "src/evtedor/modules/GlobalMapModule.hx"
				// Item type is found by looking up "MapItemDef." plus the item's defId in the type
				// registry. Items of other types, or changes on a map that is not the primary
				// owned one, return early.
				if (( ( haxe.lang.Runtime.toString(haxe.root.Reflect.field(CastTools.defTypeRegistry, haxe.lang.Runtime.concat("MapItemDef.", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", ((int) (1461859584) ), true))))) != "HeadquartersDef" ) || ( ! (this.mapStorage.queries.isPrimaryOwnedMap()) ) )) {
					#line 23 "src/evtedor/modules/GlobalMapModule.hx"
					return ;
				}
				
				#line 24 "src/evtedor/modules/GlobalMapModule.hx"
				this.globalMap.tryOpenClanBaseCell();
			}
			#line 21 "src/evtedor/modules/GlobalMapModule.hx"
		}
		
		
		public override  object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1698285567:
				{
					#line 11 "src/evtedor/modules/GlobalMapModule.hx"
					this.mapStorage = ((StateMapStorage) (value) );
					#line 11 "src/evtedor/modules/GlobalMapModule.hx"
					return value;
				}
				
				
				case 1487753465:
				{
					#line 10 "src/evtedor/modules/GlobalMapModule.hx"
					this.globalMap = ((GlobalMapModule) (value) );
					#line 10 "src/evtedor/modules/GlobalMapModule.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override  object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1698285567:
				{
					#line 11 "src/evtedor/modules/GlobalMapModule.hx"
					return this.mapStorage;
				}
				
				
				case 1487753465:
				{
					#line 10 "src/evtedor/modules/GlobalMapModule.hx"
					return this.globalMap;
				}
				
				
				case 698948995:
				{
					#line 19 "src/evtedor/modules/GlobalMapModule.hx"
					// Method names return a closure bound to this instance, so a dynamic caller
					// can invoke it later.
					return new haxe.lang.Closure(this, "itemLevelChanged", 698948995);
				}
				
				
				case 144021654:
				{
					#line 18 "src/evtedor/modules/GlobalMapModule.hx"
					return new haxe.lang.Closure(this, "itemStateChanged", 144021654);
				}
				
				
				case 1359125197:
				{
					#line 17 "src/evtedor/modules/GlobalMapModule.hx"
					return new haxe.lang.Closure(this, "itemRemoved", 1359125197);
				}
				
				
				case 472857261:
				{
					#line 16 "src/evtedor/modules/GlobalMapModule.hx"
					return new haxe.lang.Closure(this, "itemAdded", 472857261);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override  object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 698948995:
				{
					#line 19 "src/evtedor/modules/GlobalMapModule.hx"
					// The second dynamic argument is converted to int before the call because
					// oldLevel is typed int.
					this.itemLevelChanged(dynargs[0], haxe.lang.Runtime.toInt(dynargs[1]));
					#line 19 "src/evtedor/modules/GlobalMapModule.hx"
					break;
				}
				
				
				case 144021654:
				{
					#line 18 "src/evtedor/modules/GlobalMapModule.hx"
					this.itemStateChanged(dynargs[0], dynargs[1]);
					#line 18 "src/evtedor/modules/GlobalMapModule.hx"
					break;
				}
				
				
				case 1359125197:
				{
					#line 17 "src/evtedor/modules/GlobalMapModule.hx"
					this.itemRemoved(dynargs[0]);
					#line 17 "src/evtedor/modules/GlobalMapModule.hx"
					break;
				}
				
				
				case 472857261:
				{
					#line 16 "src/evtedor/modules/GlobalMapModule.hx"
					this.itemAdded(dynargs[0]);
					#line 16 "src/evtedor/modules/GlobalMapModule.hx"
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			#line 19 "src/evtedor/modules/GlobalMapModule.hx"
			// Each of the four handled callbacks returns nothing, so a dynamic call yields null.
			return null;
		}
		
		
		/// <summary>
		/// Adds this class's two field names before the base class adds its own.
		/// </summary>
		public override  void __hx_getFields(haxe.root.Array baseArr) {
			baseArr.push("globalMap");
			baseArr.push("mapStorage");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
		public    StateMapStorage mapStorage;
		
		public    GlobalMapModule globalMap;
		
	}
	
}
