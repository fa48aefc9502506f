/*
 * Keeps map.builders in the DataStorage equal to the maxBuilders value for the builders base's
 * current level. Only level changes are handled: add, remove and state-change events do nothing.
 * itemLevelChanged runs the item through CastTools.as_BuildersBase, which makes
 * tryUpdateBuildersBase do nothing when the result is null. Otherwise tryUpdateBuildersBase looks
 * up the definition and overwrites the stored count outright, so the old level plays no part in
 * the result.
 */
using System;


namespace evtedor.modules._PlayerModule {
	/// <summary>
	/// Map-change listener whose only effect is setting the builder count after a level change.
	/// </summary>
	public class BuildersBaseLevelListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		
		/// <summary>
		/// Bare constructor that leaves storage and defs null until they are set.
		/// </summary>
		public    BuildersBaseLevelListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    BuildersBaseLevelListener(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			global::evtedor.modules._PlayerModule.BuildersBaseLevelListener.__hx_ctor_evtedor_modules__PlayerModule_BuildersBaseLevelListener(this, storage, defs);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules__PlayerModule_BuildersBaseLevelListener(global::evtedor.modules._PlayerModule.BuildersBaseLevelListener __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			__hx_this.storage = storage;
			__hx_this.defs = defs;
		}
		
		
		/// <summary>
		/// Target of the write to map.builders.
		/// </summary>
		public  global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Source of the builders-base definitions under mapItems.
		/// </summary>
		public  global::evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Adding, removing or changing the state of an item never touches the builder count; the
		/// three handlers are empty.
		/// </summary>
		public virtual   void itemAdded(object a) {
		}
		
		
		public virtual   void itemRemoved(object a) {
		}
		
		
		public virtual   void itemStateChanged(object a, object _1) {
		}
		
		
		/// <summary>
		/// oldLevel is ignored, because the new value is taken directly from the current level
		/// rather than computed as a difference.
		/// </summary>
		public virtual   void itemLevelChanged(object item, int oldLevel) {
			this.tryUpdateBuildersBase(global::evtedor.CastTools.as_BuildersBase(item));
		}
		
		
		/// <summary>
		/// Returns true when the item was a builders base and the count was written, and false for
		/// null, in which case storage is left alone.
		/// </summary>
		public virtual   bool tryUpdateBuildersBase(object buildersBase) {
			if ((buildersBase != default(object))) {
				// A builders base without a mapItems definition throws instead of returning false.
				object defOrNull = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(buildersBase, "defId", 1461859584, true))}));
				object def = default(object);
				if ((defOrNull != default(object))) {
					def = defOrNull;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PlayerModule.hx:939: characters 23-68)");
				}
				
				// The value written is maxBuilders from the definition's levels array at the
				// base's current level. For example, levels with maxBuilders 1, 2 and 3 and level
				// 2 store 3, replacing whatever count was stored before.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"map", "builders"}), ((object) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.as_BuildersBaseDef(def), "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(buildersBase, "level", 1919096196, true)) )), "maxBuilders", 1233840060, true)) ));
				return true;
			}
			
			return false;
		}
		
		
		/// <summary>
		/// Stores defs or storage by hash after a cast; any other hash goes to the base class.
		/// </summary>
		public override   object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Besides the two fields, exposes tryUpdateBuildersBase and the four handlers as closures
		/// bound to this instance.
		/// </summary>
		public override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 1306951917:
					{
						return new global::haxe.lang.Closure(this, "tryUpdateBuildersBase", 1306951917);
					}
					
					
					case 698948995:
					{
						return new global::haxe.lang.Closure(this, "itemLevelChanged", 698948995);
					}
					
					
					case 144021654:
					{
						return new global::haxe.lang.Closure(this, "itemStateChanged", 144021654);
					}
					
					
					case 1359125197:
					{
						return new global::haxe.lang.Closure(this, "itemRemoved", 1359125197);
					}
					
					
					case 472857261:
					{
						return new global::haxe.lang.Closure(this, "itemAdded", 472857261);
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// tryUpdateBuildersBase is the only case that returns its result, the boolean boxed as an
		/// object. The void handlers fall through to return null.
		/// </summary>
		public override   object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1306951917:
					{
						return this.tryUpdateBuildersBase(((object) (dynargs[0]) ));
					}
					
					
					case 698948995:
					{
						this.itemLevelChanged(((object) (dynargs[0]) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ));
						break;
					}
					
					
					case 144021654:
					{
						this.itemStateChanged(((object) (dynargs[0]) ), dynargs[1]);
						break;
					}
					
					
					case 1359125197:
					{
						this.itemRemoved(((object) (dynargs[0]) ));
						break;
					}
					
					
					case 472857261:
					{
						this.itemAdded(((object) (dynargs[0]) ));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Appends this class's two field names before the base class adds its own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<string> baseArr) {
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
		
	}
	
	
}
