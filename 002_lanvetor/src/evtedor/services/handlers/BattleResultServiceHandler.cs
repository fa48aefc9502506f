/*
 * Routes a battle result according to whether this context owns the primary map. When it does, the
 * result goes straight to the context's applyBattleResultModule. Otherwise the payload is
 * repackaged as a battleResultOnMap service addressed to the map named by self.primaryMap in
 * storage, and that service is queued on the transaction change list. Every dependency is reached
 * through the single Context field.
 */
namespace evtedor.services.handlers {
public class BattleResultServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public BattleResultServiceHandler(haxe.lang.EmptyObject empty) {
	}
	public BattleResultServiceHandler(global::evtedor.Context ctx) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
		this.context = ctx;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_BattleResultServiceHandler(evtedor.services.handlers.BattleResultServiceHandler __hx_this, global::evtedor.Context ctx) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
		__hx_this.context = ctx;
		}
		#line default
	}
	/// <summary>
	/// The branch is the inverse of BattleResultMapHandler: here the non-owner case does work
	/// instead of returning.
	/// </summary>
	public virtual void useResult(double time, object data) {
		unchecked {
		#line 9 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
		if (!(this.context.modules.map.isPrimaryOwnedMap())) {
			#line 10 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
			// A missing self record gives a null primaryMapId rather than an exception at this
			// point. The null check below turns that case, and a missing primaryMap, into a thrown
			// HaxeException before anything is queued.
			object self = ((object) (global::haxe.lang.Runtime.getField(((object) (this.context.storage.data) ), "self", 1280347020, true)) );
			#line 10 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
			string primaryMapId = ( ( self != default(object) ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (self) ), "primaryMap", 1995130874, true)) : default(string) );
			#line 11 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
			if (primaryMapId == default(string)) {
				#line 11 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/services/handlers/BattleResultServiceHandler.hx:12: characters 25-68)");
			}
			#line 9 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
			// Nothing is applied locally in this branch. The payload object is forwarded as the
			// service data and the time argument is dropped.
			this.context.modules.transaction.changes.push(global::evtedor.core.Change.CreateService("battleResultOnMap", "map", primaryMapId, data));
		} else {
			#line 13 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
			// Applies the result immediately with the caller's time, and no change is queued in
			// this branch.
			this.context.modules.applyBattleResultModule.useResult(((double) (time) ), data);
		}
		}
		#line default
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		// Dispatches on the hash argument, and hashes that don't match go to the base class.
		switch (hash) {
			case 427267567:
			{
				#line 5 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
				this.context = ((global::evtedor.Context) (value) );
				#line 5 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
				return value;
			}
			
			default:
			{
				#line default
				#line default
				return base.__hx_setField(@field, hash, value, handleProperties);
			}
			
		}
		#line default
		}
	}
	public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 427267567:
			{
				#line 5 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
				return this.context;
			}
			
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
				// Returns a fresh Closure bound to this handler for useResult.
				return new haxe.lang.Closure(this, "useResult", 1057945732);
			}
			
			default:
			{
				#line default
				#line default
				return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
			}
			
		}
		#line default
		}
	}
	public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
		unchecked {
		#line default
		switch (hash) {
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
				// Coerces the time to double and hands the payload over unchanged. The method then
				// returns null.
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 9 "src/evtedor/services/handlers/BattleResultServiceHandler.hx"
				break;
			}
			
			default:
			{
				#line default
				#line default
				return base.__hx_invokeField(@field, hash, dynargs);
			}
			
		}
		#line default
		return default(object);
		}
	}
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("context");
		base.__hx_getFields(baseArr);
	}
	/// <summary>
	/// The shared context through which storage, modules and the transaction change list are
	/// reached. It is set by the constructor or by __hx_setField.
	/// </summary>
	public global::evtedor.Context context;
}
} // end namespace evtedor.services.handlers
