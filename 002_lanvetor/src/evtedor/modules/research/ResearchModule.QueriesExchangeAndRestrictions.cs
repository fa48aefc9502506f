/*
 * Stores research progress under self.actions, self.mines and self.units in storage, reads the
 * current levels back, prices resources and time in premium currency, and checks two kinds of
 * unlock requirement. Small closure classes each capture a definition id: some test whether an
 * item's id list contains it, others write a new state to that id's storage path, and the abort
 * closures also grant a refund. ResearchQueries reads the same storage paths that the closures
 * write, and a missing entry counts as level 0. ResourceExchangeModule turns costs into premium
 * amounts using tier tables and time settings from defs, and turns premium amounts back into
 * resources. CaptureCellRestriction and BuildingsRestriction decide whether a requirement object
 * passes and build the failure text.
 */
using System;
using System.Linq;
using haxe.lang;
using evtedor.core;
using haxe.root;

namespace evtedor.modules.research{
	/// <summary>
	/// Predicate closure that holds one action id and returns true for any item whose "actions"
	/// array contains that id. The comparison uses indexOf, so it matches by equality and ignores
	/// where the id sits in the array.
	/// </summary>
	public class ResearchModule_startUpgradeAction_56__Fun : haxe.lang.Function
	{
		/// <summary>
		/// base(1, 0) declares a closure that takes one argument, so callers reach it through
		/// __hx_invoke1_o.
		/// </summary>
		public    ResearchModule_startUpgradeAction_56__Fun(string actionDefId) : base(1, 0)
		{
			this.actionDefId = actionDefId;
		}
		
		
		/// <summary>
		/// The id searched for in each item's actions list. A null id matches only an item whose
		/// array holds a null entry.
		/// </summary>
		public  string actionDefId;
		
		/// <summary>
		/// If an item has no actions array, the cast yields null and the indexOf call fails instead
		/// of returning false.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// Haxe passes numeric arguments through __fn_float1 and marks that with undefined in
			// __fn_dyn1; every closure here unpacks its argument this way.
			object item = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// True when the item's "actions" list contains this action id.
			return ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(item, "actions", 1731068925, true) ).indexOf(this.actionDefId, null) >= 0;
		}
		
	}
}

namespace evtedor.modules.research {
	/// <summary>
	/// Read-only view of the current research levels held in DataStorage. It keeps no cached copy,
	/// so each call sees the latest storage.data, including writes made by the research closures in
	/// this file.
	/// </summary>
	public class ResearchQueries : haxe.lang.HxObject
	{
		/// <summary>
		/// Runtime constructor that leaves storage unset. A level query made before storage is
		/// assigned fails when it reads this.storage.data.
		/// </summary>
		public ResearchQueries(haxe.lang.EmptyObject empty)
		{
		}
		public ResearchQueries(evtedor.core.DataStorage storage)
		{
			global::evtedor.modules.research.ResearchQueries.__hx_ctor_evtedor_modules_research_ResearchQueries(this, storage);
		}
		
		/// <summary>
		/// The public constructor does nothing but call this helper, which only stores the
		/// reference; no data is read when the object is built.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_research_ResearchQueries(global::evtedor.modules.research.ResearchQueries __hx_this, evtedor.core.DataStorage storage)
		{
			__hx_this.storage = storage;
		}
		
		/// <summary>
		/// Returns 0 when self, the units map, or this unit is missing, so a missing unit reads as
		/// level 0.
		/// </summary>
		public virtual int getUnitLevel(string defId)
		{
			// Each step is null-guarded, so a storage with no self object gives 0 rather than an
			// exception.
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			
			object units = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "units", 652700015, true) : null;
			
			// Reflect.field looks the id up as a dynamic key, so an unknown id gives null and
			// therefore level 0.
			object unit = ( units != null ) ? global::haxe.root.Reflect.@field(units, defId) : null;
			
			if (unit != null)
			{
				// The level is read as a double and cast to int, which truncates toward zero; a
				// stored 3.7 reads as 3.
				return ((int) (global::haxe.lang.Runtime.getField_f(unit, "level", 1919096196, true)) );
			}
			
			return 0;
		}
		
		
		/// <summary>
		/// Returns 0 when self, the mines map, or this mine is missing.
		/// </summary>
		public virtual int getMineLevel(string defId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			
			// Same three-step lookup as getUnitLevel, but through self.mines, which the mine
			// closures write.
			object mines = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "mines", 141062784, true) : null;
			
			object mine = ( mines != null ) ? global::haxe.root.Reflect.@field(mines, defId) : null;
			
			if (mine != null)
			{
				// The same truncating int cast as for units applies here.
				return ((int) (global::haxe.lang.Runtime.getField_f(mine, "level", 1919096196, true)) );
			}
			
			return 0;
		}
		
		
		/// <summary>
		/// Returns 0 when self, the actions map, or this action is missing.
		/// </summary>
		public virtual int getActionLevel(string defId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			
			// Follows self.actions, the path written by the action start, finish, speed-up and
			// abort closures.
			object actions = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "actions", 1731068925, true) : null;
			
			object action = ( actions != null ) ? global::haxe.root.Reflect.@field(actions, defId) : null;
			
			if (action != null)
			{
				return ((int) (global::haxe.lang.Runtime.getField_f(action, "level", 1919096196, true)) );
			}
			
			return 0;
		}
		
		
		/// <summary>
		/// Shared data source for all three level queries. It is public and can also be replaced
		/// through __hx_setField.
		/// </summary>
		public evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Dynamic assignment entry point: one hash case assigns storage with an unchecked cast,
		/// and every other field is passed to the base class.
		/// </summary>
		public override   object __hx_setField(string @field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1151917883:
				{
					this.storage = ((evtedor.core.DataStorage) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read entry point: it returns storage, or a new Closure bound to this for each
		/// query method, so a method can be taken as a value. Each read creates a new Closure
		/// object.
		/// </summary>
		public override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 1281779960:
				{
					return new haxe.lang.Closure(this, "getActionLevel", 1281779960);
				}
				
				
				case 463871611:
				{
					return new haxe.lang.Closure(this, "getMineLevel", 463871611);
				}
				
				
				case 10270954:
				{
					return new haxe.lang.Closure(this, "getUnitLevel", 10270954);
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call entry point: the first argument is converted with Runtime.toString before
		/// the typed method is called. Extra arguments are ignored, and an empty argument array
		/// fails on dynargs[0].
		/// </summary>
		public override   object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1281779960:
				{
					return this.getActionLevel(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 463871611:
				{
					return this.getMineLevel(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 10270954:
				{
					return this.getUnitLevel(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Only storage is reported as instance data; the query methods are not added to the list.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("storage");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
}




namespace evtedor.modules.research{
	/// <summary>
	/// Adapter closure that fixes the first argument of the two-argument function f to a captured
	/// mine id, so f can be used where a one-argument callback is expected.
	/// </summary>
	public class ResearchModule_startUpgradeMine_181__Fun : haxe.lang.Function
	{
		public    ResearchModule_startUpgradeMine_181__Fun(string mineDefId1, haxe.lang.Function f) : base(1, 0)
		{
			this.mineDefId1 = mineDefId1;
			// f is kept by reference, so it runs each time this closure is invoked, not when the
			// closure is built.
			this.f = f;
		}
		
		
		public  string mineDefId1;
		
		public  global::haxe.lang.Function f;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object arg = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// Forwards the captured mine id together with the value to the two-argument callback
			// f.
			this.f.__hx_invoke2_o(0, this.mineDefId1, 0, arg);
			// The result of f is discarded and null is returned, so this closure always acts as a
			// void callback.
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Abort callback for a mine upgrade. It stores the state it is given under
	/// self.mines[mineDefId] and then credits the captured refund to the player.
	/// </summary>
	public class ResearchModule_abortUpgradeMine_217__Fun : haxe.lang.Function
	{
		public    ResearchModule_abortUpgradeMine_217__Fun(object refund, string mineDefId, object mine, string id, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.refund = refund;
			this.mineDefId = mineDefId;
			this.mine = mine;
			this.id = id;
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// Passed to player.addResources without change; its shape is whatever addResources
		/// accepts.
		/// </summary>
		public  object refund;
		
		public  string mineDefId;
		
		/// <summary>
		/// Snapshot of the mine entry captured when the closure was built. Its level is read only
		/// after the storage write, so the write must not change this object's level field.
		/// </summary>
		public  object mine;
		
		/// <summary>
		/// The first argument of ResourceChangeReason.ResearchAbort, which is kept apart from
		/// mineDefId.
		/// </summary>
		public  string id;
		
		/// <summary>
		/// Owning module, used to reach storage and player when the closure runs.
		/// </summary>
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// The value the closure receives is the complete new entry, and it replaces whatever
			// was stored at that path.
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// The stored state is written back before the refund is granted.
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"mines", 
				this.mineDefId}
			), value);
			
			// The refund is recorded with level + 1, the level that was being researched, using
			// the mine object captured before the write.
			this._gthis.player.addResources(this.refund, global::evtedor.ResourceChangeReason.ResearchAbort(this.id, ((int) (global::haxe.lang.Runtime.getField_f(this.mine, "level", 1919096196, true)) ) + 1));
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Predicate over an item's "mines" array, shaped like the action predicate: true when
	/// mineDefId is present.
	/// </summary>
	public class ResearchModule_startUpgradeMine_178__Fun : haxe.lang.Function
	{
		public    ResearchModule_startUpgradeMine_178__Fun(string mineDefId) : base(1, 0)
		{
			this.mineDefId = mineDefId;
		}
		
		
		public  string mineDefId;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object item = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// An item without a mines array makes this call fail on a null reference.
			return ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(item, "mines", 141062784, true) ).indexOf(this.mineDefId, null) >= 0;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Performs the same mines-membership test as the start predicate, in its own class that
	/// captures its own copy of the id.
	/// </summary>
	public class ResearchModule_getUpgradeMineCost_227__Fun : haxe.lang.Function
	{
		public    ResearchModule_getUpgradeMineCost_227__Fun(string mineDefId) : base(1, 0)
		{
			this.mineDefId = mineDefId;
		}
		
		
		public  string mineDefId;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object item = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			return ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(item, "mines", 141062784, true) ).indexOf(this.mineDefId, null) >= 0;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Abort callback for an action upgrade: it writes the new action entry, then grants the
	/// refund. Storage is therefore already updated when addResources runs.
	/// </summary>
	public class ResearchModule_abortUpgradeAction_81__Fun : haxe.lang.Function
	{
		public    ResearchModule_abortUpgradeAction_81__Fun(object refund, string id, string actionDefId, object action, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.refund = refund;
			this.id = id;
			this.actionDefId = actionDefId;
			this.action = action;
			this._gthis = _gthis;
		}
		
		
		public  object refund;
		
		public  string id;
		
		public  string actionDefId;
		
		public  object action;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// value becomes self.actions[actionDefId], replacing the previous entry as a whole.
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// _set receives the path as an array of keys, so the three-step path self, actions, id
			// names a single nested entry.
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"actions", 
				this.actionDefId}
			), value);
			
			// The refund reason carries level + 1 from the action object captured before storage
			// was overwritten.
			this._gthis.player.addResources(this.refund, global::evtedor.ResourceChangeReason.ResearchAbort(this.id, ((int) (global::haxe.lang.Runtime.getField_f(this.action, "level", 1919096196, true)) ) + 1));
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Store-only callback: it writes the value it receives as self.actions[actionDefId] and grants
	/// nothing.
	/// </summary>
	public class ResearchModule_startUpgradeAction_59__Fun : haxe.lang.Function
	{
		public    ResearchModule_startUpgradeAction_59__Fun(string actionDefId, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public  string actionDefId;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"actions", 
				this.actionDefId}
			), value);
			// Returns null whatever _set did.
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Same adapter shape as the start-mine adapter: it calls f with the captured mine id first and
	/// the incoming value second.
	/// </summary>
	public class ResearchModule_finishUpgradeMine_198__Fun : haxe.lang.Function
	{
		public    ResearchModule_finishUpgradeMine_198__Fun(string mineDefId1, haxe.lang.Function f) : base(1, 0)
		{
			this.mineDefId1 = mineDefId1;
			this.f = f;
		}
		
		
		public  string mineDefId1;
		
		public  global::haxe.lang.Function f;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object arg = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// Both numeric slots are passed as 0 because both real arguments go through the object
			// slots.
			this.f.__hx_invoke2_o(0, this.mineDefId1, 0, arg);
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Abort callback for a unit upgrade. The order of steps matches the other abort closures: the
	/// storage write comes first, then the refund with the captured unit's level.
	/// </summary>
	public class ResearchModule_abortUpgradeUnit_145__Fun : haxe.lang.Function
	{
		public    ResearchModule_abortUpgradeUnit_145__Fun(string unitDefId, object unit, object refund, string id, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.unitDefId = unitDefId;
			this.unit = unit;
			this.refund = refund;
			this.id = id;
			this._gthis = _gthis;
		}
		
		
		public  string unitDefId;
		
		/// <summary>
		/// Unit entry captured before the write; later changes to self.units do not replace this
		/// reference.
		/// </summary>
		public  object unit;
		
		public  object refund;
		
		public  string id;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// Writes to self.units[unitDefId], the same path ResearchQueries.getUnitLevel reads.
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"units", 
				this.unitDefId}
			), value);
			
			// The refund reason carries level + 1 from the unit object captured before storage was
			// overwritten.
			this._gthis.player.addResources(this.refund, global::evtedor.ResourceChangeReason.ResearchAbort(this.id, ((int) (global::haxe.lang.Runtime.getField_f(this.unit, "level", 1919096196, true)) ) + 1));
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Store-only callback for completing an action: the value it receives becomes the action's
	/// stored entry.
	/// </summary>
	public class ResearchModule_finishUpgradeAction_65__Fun : haxe.lang.Function
	{
		public    ResearchModule_finishUpgradeAction_65__Fun(string actionDefId, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public  string actionDefId;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"actions", 
				this.actionDefId}
			), value);
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Predicate that is true when an item's actions array contains actionId. The test is the same
	/// as in the start-action predicate, but the captured field has a different name.
	/// </summary>
	public class ResearchModule_getUpgradeActionCost_91__Fun : haxe.lang.Function
	{
		public    ResearchModule_getUpgradeActionCost_91__Fun(string actionId) : base(1, 0)
		{
			this.actionId = actionId;
		}
		
		
		public  string actionId;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object item = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			return ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(item, "actions", 1731068925, true) ).indexOf(this.actionId, null) >= 0;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Predicate that is true when an item's units array contains unitId.
	/// </summary>
	public class ResearchModule_getUpgradeUnitCost_155__Fun : haxe.lang.Function
	{
		public    ResearchModule_getUpgradeUnitCost_155__Fun(string unitId) : base(1, 0)
		{
			this.unitId = unitId;
		}
		
		
		public  string unitId;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object item = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			return ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(item, "units", 652700015, true) ).indexOf(this.unitId, null) >= 0;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Store-only callback that overwrites self.actions[actionDefId] with the value it receives.
	/// </summary>
	public class ResearchModule_speedUpUpgradeAction_71__Fun : haxe.lang.Function
	{
		public    ResearchModule_speedUpUpgradeAction_71__Fun(string actionDefId, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public  string actionDefId;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"actions", 
				this.actionDefId}
			), value);
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Store-only callback that overwrites self.units[unitDefId] with the value it receives.
	/// </summary>
	public class ResearchModule_speedUpUpgradeUnit_134__Fun : haxe.lang.Function
	{
		public    ResearchModule_speedUpUpgradeUnit_134__Fun(string unitDefId, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.unitDefId = unitDefId;
			this._gthis = _gthis;
		}
		
		
		public  string unitDefId;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"units", 
				this.unitDefId}
			), value);
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Adapter that passes the captured mine id as the first argument of f, the same shape as the
	/// start and finish mine adapters.
	/// </summary>
	public class ResearchModule_speedUpUpgradeMine_204__Fun : haxe.lang.Function
	{
		public    ResearchModule_speedUpUpgradeMine_204__Fun(string mineDefId1, haxe.lang.Function f) : base(1, 0)
		{
			this.mineDefId1 = mineDefId1;
			this.f = f;
		}
		
		
		public  string mineDefId1;
		
		public  global::haxe.lang.Function f;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object arg = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			this.f.__hx_invoke2_o(0, this.mineDefId1, 0, arg);
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Predicate that is true when an item's units array lists unitDefId.
	/// </summary>
	public class ResearchModule_startUpgradeUnit_119__Fun : haxe.lang.Function
	{
		public    ResearchModule_startUpgradeUnit_119__Fun(string unitDefId) : base(1, 0)
		{
			this.unitDefId = unitDefId;
		}
		
		
		public  string unitDefId;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object item = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			// An item whose units field is missing or null makes this call fail, so every item
			// tested must carry the array.
			return ((global::haxe.root.Array) global::haxe.lang.Runtime.getField(item, "units", 652700015, true) ).indexOf(this.unitDefId, null) >= 0;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Store-only callback that writes the finished unit state to self.units[unitDefId].
	/// </summary>
	public class ResearchModule_finishUpgradeUnit_128__Fun : haxe.lang.Function
	{
		public    ResearchModule_finishUpgradeUnit_128__Fun(string unitDefId, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.unitDefId = unitDefId;
			this._gthis = _gthis;
		}
		
		
		public  string unitDefId;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"units", 
				this.unitDefId}
			), value);
			return null;
		}
		
	}
}


namespace evtedor.modules.research{
	/// <summary>
	/// Store-only callback that writes the started unit state to self.units[unitDefId]. It has the
	/// same effect as the finish and speed-up unit callbacks.
	/// </summary>
	public class ResearchModule_startUpgradeUnit_122__Fun : haxe.lang.Function
	{
		public    ResearchModule_startUpgradeUnit_122__Fun(string unitDefId, global::evtedor.modules.research.ResearchModule _gthis) : base(1, 0)
		{
			this.unitDefId = unitDefId;
			this._gthis = _gthis;
		}
		
		
		public  string unitDefId;
		
		public  global::evtedor.modules.research.ResearchModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object value = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			this._gthis.storage._set(new global::haxe.root.Array(new object[]{
				"self", 
				"units", 
				this.unitDefId}
			), value);
			return null;
		}
		
	}
}

namespace evtedor.modules{
	/// <summary>
	/// Converts between game resources, time and premium currency. It holds no state besides defs,
	/// so results change only when the definition tables change.
	/// </summary>
	public class ResourceExchangeModule : haxe.lang.HxObject
	{
		public    ResourceExchangeModule(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public    ResourceExchangeModule(evtedor.core.DefStorage defs)
		{
			global::evtedor.modules.ResourceExchangeModule.__hx_ctor_evtedor_modules_ResourceExchangeModule(this, defs);
		}
		
		
		/// <summary>
		/// Only stores the reference; tables are looked up later, on each exchange call.
		/// </summary>
		protected static   void __hx_ctor_evtedor_modules_ResourceExchangeModule(evtedor.modules.ResourceExchangeModule __hx_this, evtedor.core.DefStorage defs)
		{
			__hx_this.defs = defs;
		}
		
		
		/// <summary>
		/// Source of resourceExchangeTable, commonVariables and actionMultipliers, all read through
		/// _get with a key path.
		/// </summary>
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Converts every entry of a cost object to premium currency. An empty cost gives an empty
		/// breakdown and a sum of 0.
		/// </summary>
		public virtual  object getResourcesCost(object cost, string type)
		{
			// Holds the per-key breakdown. Keys are added one at a time with Reflect.setField as
			// they are priced.
			object result = (object) new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			
			int sum = 0;
			
			// orderedKeys fixes the iteration order, and the breakdown gets its keys in that same
			// order.
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cost);
			
			int index = 0;
			
			while (index < keys.length)
			{
				// index++ moves to the next key before the key is priced, so the loop ends after
				// keys.length steps.
				string key = global::haxe.lang.Runtime.toString(keys.__get(index++));
				
				object c = (object) global::haxe.root.Reflect.@field(cost, key);
				
				int price = 0;
				
				switch (key)
				{
					// "real" amounts are already in premium currency and pass through unchanged.
					case "real":
					{
						// toInt converts the dynamic amount; any fraction is dropped instead of
						// rounded up.
						price = global::haxe.lang.Runtime.toInt(c);
						break;
					}
					
					
					case "time":
					{
						// Both arguments receive the same value, so the remaining share is 1 and
						// the whole "time" entry is priced as its full duration.
						price = this.exchangeTime(global::haxe.lang.Runtime.toDouble(c), global::haxe.lang.Runtime.toDouble(c), type);
						// Example: a time entry of 7,200,000 ms with multiplier 1, factor 10 and
						// pow 1 prices at floor(1 * 1 * 10 * 2) = 20; a time entry of 60,000 ms or
						// less prices at 0.
						break;
					}
					
					
					// Any other key is treated as a resource name and must have a table under
					// resourceExchangeTable, or exchangeResource throws.
					default:
					{
						price = this.exchangeResource(key, global::haxe.lang.Runtime.toInt(c));
						break;
					}
					
				}
				
				// The price is stored under the input key, so the breakdown has exactly the same
				// keys as the cost object.
				global::haxe.root.Reflect.setField(result, key, price);
				
				sum += price;
			}
			
			// Returns an object holding the per-key prices and their total. Int addition can
			// overflow silently on very large costs.
			return new global::haxe.lang.DynamicObject(new int[]{444797643}, new object[]{result}, new int[]{338842564}, new double[]{sum});
		}
		
		
		/// <summary>
		/// Prices an amount of a resource in premium currency from that resource's tier table.
		/// Throws when the table is absent.
		/// </summary>
		public virtual  int exchangeResource(string resource, int amount)
		{
			// Each resource has its own tiers array of {tier, value} pairs, where tier is a
			// resource amount and value is a premium price.
			global::haxe.root.Array tiers = (global::haxe.root.Array) this.defs._get(new global::haxe.root.Array(new object[]{
				"resourceExchangeTable", 
				resource, 
				"tiers"}
			));
			
			if (tiers == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ResourceExchangeModule.hx:45: characters 15-69)");}
			
			// The bounds start at (0, 0), so an amount below the first threshold is interpolated
			// from zero. Example: first tier (100, 10) and amount 50 give 0 + ceil(50 * 10 / 100)
			// = 5. An empty tiers array leaves all four bounds at 0 and gives 0/0.
			double tierMinInterval = 0;
			
			double valueMinInterval = 0;
			
			double tierMaxInterval = 0;
			
			double valueMaxInterval = 0;
			
			{
				int index = 0;
				
				int count = tiers.length;
				
				// The loop moves the band upward one tier at a time. An amount equal to a
				// threshold goes on to the next band; amount 100 with tiers (100, 10) and (500,
				// 30) gives 10 + ceil(0) = 10.
				while (index < count)
				{
					object tier = (object) tiers.__get(index);
					
					++index;
					
					// The threshold is cast to int before it is stored as a double, so any
					// fraction in the table is dropped.
					tierMaxInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier, "tier", 1291633954, true)) );
					
					valueMaxInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier, "value", 834174833, true)) );
					
					// The first tier whose "tier" threshold exceeds amount closes the band; the
					// previous tier, or (0, 0) for the first, opens it. Tiers must be in ascending
					// order of "tier" for this search to find the right band.
					if (amount < tierMaxInterval)
                     {
						
						break;
					}
					
					
					// The tier just passed becomes the lower bound of the next band, and the upper
					// bound is replaced on the next iteration.
					valueMinInterval = valueMaxInterval;
					
					tierMinInterval = tierMaxInterval;
				}
				
			}
			
			// Equal values here mean the loop ran past the last tier, or the table has one entry,
			// so the last band is reused and its slope is extended past the top tier. With a
			// single tier the band starts at (0, 0), so the price is proportional to amount.
			if (valueMaxInterval == valueMinInterval)
            {
				
				// Example of going past the top: tiers (100, 10) and (500, 30) with amount 800 set
				// the lower bound back to (100, 10), giving 10 + ceil(700 * 20 / 400) = 45. The
				// branch tests whether the two values are equal, not how the loop ended, so
				// neighbouring tiers with the same value also land here.
				if (tiers.length > 1)
                 {
					
					{
						object tier1 = (object) tiers.__get(tiers.length - 2);
						
						tierMinInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier1, "tier", 1291633954, true)) );
						
						valueMinInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier1, "value", 834174833, true)) );
					}
					
				}
				else
				{
					
					tierMinInterval = 0;
					
					valueMinInterval = 0;
				}
				
			}
			
			// Linear interpolation inside the chosen band, rounded up, then added to the band's
			// base value. Example: bands (tier 100, value 10) and (tier 500, value 30), amount
			// 300: 10 + ceil((300-100)*(30-10)/(500-100)) = 10 + 10 = 20.
			return ((int) (valueMinInterval + ((int) (System.Math.Ceiling(((amount - tierMinInterval) * (valueMaxInterval - valueMinInterval)) / (tierMaxInterval - tierMinInterval)) ) )) );
		}
		
		
		/// <summary>
		/// Converts a premium amount back into a quantity of toResource using the same tier table.
		/// Throws when the table is absent.
		/// </summary>
		public virtual  int exchangeGold(string toResource, int amount)
		{
			// Reads the same per-resource tier table as exchangeResource, so the two methods are
			// inverses of each other over one set of bands.
			global::haxe.root.Array tiers = (global::haxe.root.Array) this.defs._get(new global::haxe.root.Array(new object[]{
				"resourceExchangeTable", 
				toResource, 
				"tiers"}
			));
			
			if (tiers == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ResourceExchangeModule.hx:80: characters 15-71)");}
			
			// The bounds start at (0, 0), so a premium amount below the first tier's value is
			// converted on the band from zero.
			double tierMinInterval = 0;
			
			double valueMinInterval = 0;
			
			double tierMaxInterval = 0;
			
			double valueMaxInterval = 0;
			
			{
				int index = 0;
				
				int count = tiers.length;
				
				while (index < count)
				{
					object tier = (object) tiers.__get(index);
					
					++index;
					
					// Both columns are read as in exchangeResource, and the band is then chosen by
					// comparing amount against the value column.
					tierMaxInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier, "tier", 1291633954, true)) );
					
					valueMaxInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier, "value", 834174833, true)) );
					
					// Unlike exchangeResource, the band is searched by the "value" column, because
					// the input here is on the value side of the table.
					if (amount < valueMaxInterval)
                     {
						
						break;
					}
					
					
					valueMinInterval = valueMaxInterval;
					
					tierMinInterval = tierMaxInterval;
				}
				
			}
			
			// Past the top tier, the last band is extended. Example: tiers (100, 10) and (500, 30)
			// with amount 50 use band (100, 10): ratio 0.05 and (50 - 10 + 5) / 0.05 = 900, which
			// exchangeResource maps back to 50.
			if (valueMaxInterval == valueMinInterval)
            {
				
				if (tiers.length > 1)
                 {
					
					{
						object tier1 = (object) tiers.__get(tiers.length - 2);
						
						tierMinInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier1, "tier", 1291633954, true)) );
						
						valueMinInterval = ((int) (global::haxe.lang.Runtime.getField_f(tier1, "value", 834174833, true)) );
					}
					
				}
				else
				{
					
					tierMinInterval = 0;
					
					valueMinInterval = 0;
				}
				
			}
			
			// If two neighbouring tiers share the same "tier" threshold, the denominator is zero
			// and the ratio becomes infinite or NaN; if they share the same value, the ratio is
			// zero and the division below yields infinity or NaN.
			double ratio = (valueMaxInterval - valueMinInterval) / (tierMaxInterval - tierMinInterval);
			
			// Inverse of the exchangeResource interpolation: it turns a value back into a tier
			// amount and truncates toward zero. Example: band (100, 10) to (500, 30), amount 20:
			// ratio = 20/400 = 0.05, result = (20 - 10 + 100*0.05)/0.05 = 300.
			return ((int) (((amount - valueMinInterval + tierMinInterval * ratio) / ratio)) );
		}
		
		
		/// <summary>
		/// remainTime and duration are in milliseconds; type selects an entry of
		/// actionMultipliers.speedUp.
		/// </summary>
		public virtual  int exchangeTime(double remainTime, double duration, string type)
		{
			// Times of one minute or less, in milliseconds, are priced at zero.
			if (remainTime <= 60000)
            {
				
				// This return comes before any defs lookup, so short times need no time settings
				// in the definitions.
				return 0;
			}
			
			
			// commonVariables.exchangeTimeFactor scales every time price linearly.
			double factor = global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array(new object[]{
				"commonVariables", 
				"exchangeTimeFactor"}
			)));
			
			// commonVariables.exchangeTimePow is the exponent applied to the duration in hours, so
			// with a value below 1 longer durations cost less per hour.
			double pow = global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array(new object[]{
				"commonVariables", 
				"exchangeTimePow"}
			)));
			
			// The price is remaining share × speedUp multiplier for type × exchangeTimeFactor ×
			// (duration in hours)^exchangeTimePow, floored with a minimum of 1. Example: remaining
			// 1,800,000 of 3,600,000 ms with multiplier 1, factor 10 and pow 1 gives floor(max(1,
			// 0.5*1*10*1)) = 5. A duration of zero makes the ratio infinite or NaN.
			return ((int) (System.Math.Floor(System.Math.Max(1.0, remainTime / duration * (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.@field(global::haxe.lang.Runtime.getField(this.defs._get(new global::haxe.root.Array(new object[]{
				"actionMultipliers"}
			)), "speedUp", 1621365186, true), type)) * factor * System.Math.Pow(duration / 3.6E+06, pow))))) );
		}
		
		
		/// <summary>
		/// Dynamic assignment: one hash case replaces defs, and any other field goes to the base
		/// class.
		/// </summary>
		public override   object __hx_setField(string @field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1114002190:
				{
					this.defs = ((evtedor.core.DefStorage) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read: it returns defs, or a new Closure bound to this for each of the four
		/// exchange methods.
		/// </summary>
		public override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 952272:
				{
					return new haxe.lang.Closure(this, "exchangeTime", 952272);
				}
				
				
				case 2004569699:
				{
					return new haxe.lang.Closure(this, "exchangeGold", 2004569699);
				}
				
				
				case 1473164817:
				{
					return new haxe.lang.Closure(this, "exchangeResource", 1473164817);
				}
				
				
				case 1776927324:
				{
					return new haxe.lang.Closure(this, "getResourcesCost", 1776927324);
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call: arguments are converted to the typed parameters before the call. The cost
		/// object for getResourcesCost is passed through unconverted, and too few arguments fail on
		/// the array index.
		/// </summary>
		public override   object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 952272:
				{
					return this.exchangeTime(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]));
				}
				
				
				case 2004569699:
				{
					return this.exchangeGold(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				case 1473164817:
				{
					return this.exchangeResource(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				case 1776927324:
				{
					return this.getResourcesCost(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Only defs is reported as instance data.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("defs");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
}



namespace evtedor.modules.restrictions{
	/// <summary>
	/// Requirement checker for the captureCell condition. passes and getException form the pair
	/// that RestrictionChecker callers use, and context comes from RestrictionCheckerBase.
	/// </summary>
	public class CaptureCellRestriction : RestrictionCheckerBase, haxe.lang.IHxObject, RestrictionChecker
	{
		public    CaptureCellRestriction(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		/// <summary>
		/// base(EMPTY) skips the base class setup, which the static helper then runs with context,
		/// so context is assigned once.
		/// </summary>
		public    CaptureCellRestriction(Context context) : base(haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.modules.restrictions.CaptureCellRestriction.__hx_ctor_evtedor_modules_restrictions_CaptureCellRestriction(this, context);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_restrictions_CaptureCellRestriction(evtedor.modules.restrictions.CaptureCellRestriction __hx_this, Context context)
		{
			// All this class's state lives in the base class; only context is stored.
			RestrictionCheckerBase.__hx_ctor_evtedor_modules_restrictions_RestrictionCheckerBase(__hx_this, context);
		}
		
		
		public virtual  bool passes(object r)
		{
			// Starts as true so that a requirement with no captureCell passes without consulting
			// the map.
			bool passes = true;
			
			object captureCell = (object) global::haxe.lang.Runtime.getField(r, "captureCell", 1354881352, true);
			
			// An item with no captureCell requirement always passes.
			if (captureCell != null)
			{
				// The check asks whether the cell was ever taken over, not whether it is held now.
				passes = this.context.modules.globalMap.isCellEverTakenOver(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(captureCell, "id", 23515, true)));
			}
			
			return passes;
		}
		
		
		/// <summary>
		/// Returns a fixed text regardless of r.
		/// </summary>
		public virtual  object getException(object r)
		{
			// The text is the same for every input, so it does not name the cell.
			return "Необходимая ячейка еще не завоевана";
		}
		
		
		/// <summary>
		/// Exposes passes and getException as bound closures for dynamic callers; any other field
		/// falls through to the base class.
		/// </summary>
		public override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1492167897:
				{
					return new haxe.lang.Closure(this, "getException", 1492167897);
				}
				
				
				case 1848759167:
				{
					return new haxe.lang.Closure(this, "passes", 1848759167);
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call: passes and getException receive the first argument without conversion.
		/// </summary>
		public override   object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1492167897:
				{
					return this.getException(dynargs[0]);
				}
				
				
				case 1848759167:
				{
					return this.passes(dynargs[0]);
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
		}
		
	}
}


namespace evtedor.modules.restrictions{
	/// <summary>
	/// Requirement checker for minimum building levels. A requirement's mapItems maps building ids
	/// to required levels, and these are compared with self.levels in storage.
	/// </summary>
	public class BuildingsRestriction : RestrictionCheckerBase, haxe.lang.IHxObject, RestrictionChecker
	{
		public    BuildingsRestriction(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public    BuildingsRestriction(Context context) : base(haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.modules.restrictions.BuildingsRestriction.__hx_ctor_evtedor_modules_restrictions_BuildingsRestriction(this, context);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_restrictions_BuildingsRestriction(evtedor.modules.restrictions.BuildingsRestriction __hx_this, Context context)
		{
			RestrictionCheckerBase.__hx_ctor_evtedor_modules_restrictions_RestrictionCheckerBase(__hx_this, context);
		}
		
		
		public virtual  bool passes(object r)
		{
			// Captured by the closure that passes builds, so the level check can reach context.
			global::evtedor.modules.restrictions.BuildingsRestriction _gthis = this;
			
			object mapItems = (object) global::haxe.lang.Runtime.getField(r, "mapItems", 961485764, true);
			
			if (mapItems != null)
			{
				// A new closure is built and called at once with mapItems, and its boxed bool is
				// converted back with toBool.
				return global::haxe.lang.Runtime.toBool(new global::evtedor.modules.restrictions.BuildingsRestriction_passes_7__Fun(_gthis).__hx_invoke1_o(0, mapItems));
			}
			
			// No mapItems requirement means success, which matches getUnsuccesfulBuildings
			// returning an empty array in that case.
			return true;
		}
		
		
		/// <summary>
		/// Gives an empty string when every building meets its level.
		/// </summary>
		public virtual  object getException(object r)
		{
			// Messages are joined with no separator because each one already ends in ";\n".
			return this.getUnsuccesfulBuildings(r).join(string.Empty);
		}
		
		
		/// <summary>
		/// Builds one Russian message, ending in ";\n", for every building below its required
		/// level. It returns an empty array when there is no mapItems requirement.
		/// </summary>
		public virtual  global::haxe.root.Array getUnsuccesfulBuildings(object r)
		{
			global::evtedor.modules.restrictions.BuildingsRestriction _gthis = this;
			
			global::haxe.root.Array answer = new global::haxe.root.Array(new object[]{});
			
			object mapItems = (object) global::haxe.lang.Runtime.getField(r, "mapItems", 961485764, true);
			
			if (mapItems != null)
			{
				int index = 0;
				
				// Reflect.fields sets the order in which buildings are checked, and so the order
				// of the messages.
				global::haxe.root.Array builds = global::haxe.root.Reflect.fields(mapItems);
				
				while (index < builds.length)
				{
					string build = global::haxe.lang.Runtime.toString(builds.__get(index));
					
					++index;
					
					bool passes = false;
					
					// The required level is converted with toInt only when it is compared, so a
					// non-integer requirement is truncated.
					object requiredLevel = (object) global::haxe.root.Reflect.@field(mapItems, build);
					
					// Player levels are reread from storage for each building, so they reflect the
					// data at the moment of the check.
					object self = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
					
					object playerLevels = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null;
					
					object playerLevel = ( playerLevels != null ) ? global::haxe.root.Reflect.@field(playerLevels, build) : null;
					
					if (playerLevel != null)
					{
						// A building absent from the player's levels never passes, even if the
						// required level is 0.
						passes = global::haxe.lang.Runtime.toInt(playerLevel) >= global::haxe.lang.Runtime.toInt(requiredLevel);
					}
					
					if (! (passes) )
                     {
						
						// Each message is built from the building id and the required level as
						// given in mapItems, not from the player's current level.
						answer.push(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Уровень здания ", build), "меньше требуемого - "), global::haxe.lang.Runtime.toString(requiredLevel)), ";\n"));
					}
					
				}
				
			}
			
			return answer;
		}
		
		
		/// <summary>
		/// Dynamic read: the three checker methods are returned as bound closures, and any other
		/// field falls through to the base class.
		/// </summary>
		public override   object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1835700353:
				{
					return new haxe.lang.Closure(this, "getUnsuccesfulBuildings", 1835700353);
				}
				
				
				case 1492167897:
				{
					return new haxe.lang.Closure(this, "getException", 1492167897);
				}
				
				
				case 1848759167:
				{
					return new haxe.lang.Closure(this, "passes", 1848759167);
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call: each method receives the first argument unconverted, and other hashes go
		/// to the base class.
		/// </summary>
		public override   object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1835700353:
				{
					return this.getUnsuccesfulBuildings(dynargs[0]);
				}
				
				
				case 1492167897:
				{
					return this.getException(dynargs[0]);
				}
				
				
				case 1848759167:
				{
					return this.passes(dynargs[0]);
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
		}
		
	}
}


namespace evtedor.modules.restrictions{
	/// <summary>
	/// One-argument closure that holds the checker and returns a boxed bool telling whether every
	/// building in mapItems meets its required level.
	/// </summary>
	public class BuildingsRestriction_passes_7__Fun : haxe.lang.Function
	{
		public    BuildingsRestriction_passes_7__Fun(global::evtedor.modules.restrictions.BuildingsRestriction _gthis) : base(1, 0)
		{
			this._gthis = _gthis;
		}
		
		
		/// <summary>
		/// The owning checker, used to read context.storage at call time.
		/// </summary>
		public  global::evtedor.modules.restrictions.BuildingsRestriction _gthis;
		
		/// <summary>
		/// Same level test as getUnsuccesfulBuildings, kept identical so that passes and the error
		/// text agree.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			// Unpacks the argument the same way as the other closures; mapItems is then walked
			// through its field names.
			object mapItems = ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1;
			
			int index = 0;
			
			global::haxe.root.Array builds = global::haxe.root.Reflect.fields(mapItems);
			
			while (index < builds.length)
			{
				string build = global::haxe.lang.Runtime.toString(builds.__get(index));
				
				++index;
				
				bool passes = false;
				
				object requiredLevel = (object) global::haxe.root.Reflect.@field(mapItems, build);
				
				object self = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
				
				object playerLevels = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null;
				
				// Both lookup steps are null-guarded, so a storage with no self or no levels
				// object leaves playerLevel null and the building fails.
				object playerLevel = ( playerLevels != null ) ? global::haxe.root.Reflect.@field(playerLevels, build) : null;
				
				if (playerLevel != null)
				{
					passes = global::haxe.lang.Runtime.toInt(playerLevel) >= global::haxe.lang.Runtime.toInt(requiredLevel);
				}
				
				// Stops at the first building that falls short; getUnsuccesfulBuildings repeats
				// the same test without stopping, to collect every failure.
				if (! (passes) )
                 {
					
					return false;
				}
				
			}
			
			// Also reached when mapItems has no fields, so an empty requirement passes.
			return true;
		}
		
	}
}
