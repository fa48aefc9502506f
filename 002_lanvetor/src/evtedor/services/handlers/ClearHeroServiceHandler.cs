/*
 * Removes the map item named by the payload's mapItemToDelId, provided that item is present in map
 * storage. The lookup walks mapStorage's data through map and then items, using the id converted
 * to an int and then to a string as the key. If the item is found, storage validation is switched
 * off while mapStorage.deleteItem runs and switched back on afterwards. A missing map, missing
 * items or missing item ends the call with no change.
 */
namespace evtedor.services.handlers {
public class ClearHeroServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public ClearHeroServiceHandler(haxe.lang.EmptyObject empty) {
	}
	public ClearHeroServiceHandler(global::evtedor.Context ctx) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
		this.context = ctx;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_ClearHeroServiceHandler(evtedor.services.handlers.ClearHeroServiceHandler __hx_this, global::evtedor.Context ctx) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
		__hx_this.context = ctx;
		}
		#line default
	}
	/// <summary>
	/// The time argument plays no part in this method.
	/// </summary>
	public virtual void useResult(double time, object data) {
		unchecked {
		#line 10 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
		object a = ((object) (global::haxe.lang.Runtime.getField(((object) (this.context.modules.mapStorage.storage.data) ), "map", 5442204, true)) );
		#line 10 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
		// Each step returns null when the step before it was missing, so an absent map stops the
		// lookup without throwing.
		object tmp = ( a != default(object) ? global::haxe.lang.Runtime.getField(((object) (a) ), "items", 1108126720, true) : default(object) );
		#line 9 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
		// Items are keyed by string. A payload id of 42 becomes the int 42 and then the key "42".
		object tmp1 = ( tmp != default(object) ? global::haxe.root.Reflect.field(((object) (tmp) ), global::haxe.root.Std.@string(((object) (global::haxe.lang.Runtime.toInt(((double) (global::haxe.lang.Runtime.getField_f(((object) (data) ), "mapItemToDelId", 2069636348, true)) )) )))) : default(object) );
		#line 11 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
		// Only an item that is actually present leads to a deletion. An unknown id is ignored
		// silently.
		if (tmp1 != default(object)) {
			#line 11 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
			evtedor.core.DataStorage _g = this.context.storage;
			#line 11 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
			evtedor.core.DataStorage _g1 = _g;
			#line 11 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
			// Validation is turned off on the context's storage so the deletion can bypass the
			// usual modification checks.
			_g.validateStorageModification = false;
			unchecked {
			#line 11 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
			try {
				#line 12 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
				// The id is read and converted again here, giving the same int that was used to
				// build the lookup key.
				this.context.modules.mapStorage.deleteItem(global::haxe.lang.Runtime.toInt(((double) (global::haxe.lang.Runtime.getField_f(((object) (data) ), "mapItemToDelId", 2069636348, true)) )));
			}
			finally {
				#line 11 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
				// Runs even if deleteItem throws. It always sets the flag to true, rather than
				// restoring whatever value the flag held before.
				_g1.validateStorageModification = true;
			}
			}
			#line default
		}
		}
		#line default
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 427267567:
			{
				#line 5 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
				this.context = ((global::evtedor.Context) (value) );
				#line 5 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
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
				#line 5 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
				return this.context;
			}
			
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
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
				#line 9 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 9 "src/evtedor/services/handlers/ClearHeroServiceHandler.hx"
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
	/// The context supplying both mapStorage, for the lookup and deletion, and the storage whose
	/// validation flag is toggled.
	/// </summary>
	public global::evtedor.Context context;
}
} // end namespace evtedor.services.handlers
