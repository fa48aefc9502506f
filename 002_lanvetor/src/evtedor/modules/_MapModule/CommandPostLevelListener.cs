using System;

namespace evtedor.modules._MapModule {
	/// <summary>
	/// Opens the actions that the command post's levels grant: each level up to the post's current
	/// one that names an "ability" adds that action to self.actions at level 0, marked new. Only
	/// the primary owned map counts, and a post still being built grants nothing yet.
	/// </summary>
	public class CommandPostLevelListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		public CommandPostLevelListener(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public CommandPostLevelListener(global::evtedor.Context context) {
			global::evtedor.modules._MapModule.CommandPostLevelListener.__hx_ctor_evtedor_modules__MapModule_CommandPostLevelListener(this, context);
		}
		
		
		protected static void __hx_ctor_evtedor_modules__MapModule_CommandPostLevelListener(global::evtedor.modules._MapModule.CommandPostLevelListener __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// An action already in self.actions keeps its level and state.
		/// </summary>
		public virtual void openActions(object item) {
			if (!this.context.modules.mapStorage.queries.isPrimaryOwnedMap()) {
				return;
			}
			
			if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "building" )) {
				return;
			}
			
			object commandPostDef = global::evtedor.CastTools.as_CommandPostDef(this.context.defs._get(new global::haxe.root.Array(new object[]{"mapItems", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))})));
			if (( commandPostDef == null )) {
				return;
			}
			
			global::haxe.root.Array levels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(commandPostDef, "levels", 609205871, true)) );
			int level = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) );
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			for (int i = 0; ( i <= level ) && ( i < levels.length ); i++) {
				string ability = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(levels.__get(i), "ability", 761356714, true));
				if (( ability == null )) {
					continue;
				}
				
				object actions = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "actions", 1731068925, true) : null;
				if (( ( actions != null ) && ( global::haxe.root.Reflect.field(actions, ability) != null ) )) {
					continue;
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "actions", ability}), new global::haxe.lang.DynamicObject(new int[]{912399436, 1095891606}, new object[]{"idle", true}, new int[]{1919096196}, new double[]{0.0}));
			}
			
		}
		
		
		public virtual void itemAdded(object item) {
			this.openActions(item);
		}
		
		
		public virtual void itemRemoved(object item) {
		}
		
		
		public virtual void itemLevelChanged(object item, int oldLevel) {
			this.openActions(item);
		}
		
		
		/// <summary>
		/// A finished build (building to idle) opens what the built level grants.
		/// </summary>
		public virtual void itemStateChanged(object item, object oldState) {
			this.openActions(item);
		}
		
		
	}
}
