/*
 * Applies a clan role change to the player's own record, but only when the change concerns the
 * clan stored in self.clanId. The handler holds just the data storage. It reads the current clan
 * id, compares it with data.clanId, and on a match writes data.role into self.clanRole. It queues
 * no changes and raises no client events.
 */
namespace evtedor.services.handlers {
public class ClanRoleChangedServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public ClanRoleChangedServiceHandler(haxe.lang.EmptyObject empty) {
	}
	public ClanRoleChangedServiceHandler(evtedor.core.DataStorage storage) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
		this.storage = storage;
		}
		#line default
	}
	/// <summary>
	/// Performs the constructor's single assignment on an instance that already exists.
	/// </summary>
	protected static void __hx_ctor_evtedor_services_handlers_ClanRoleChangedServiceHandler(evtedor.services.handlers.ClanRoleChangedServiceHandler __hx_this, evtedor.core.DataStorage storage) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
		__hx_this.storage = storage;
		}
		#line default
	}
	/// <summary>
	/// A role change for a clan the player is not in, or one arriving while self.clanId is unset,
	/// is ignored without error.
	/// </summary>
	public virtual void useResult(double time, object data) {
		unchecked {
		#line 7 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
		object self = ((object) (global::haxe.lang.Runtime.getField(((object) (this.storage.data) ), "self", 1280347020, true)) );
		#line 7 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
		// A null self record yields a null clanId, and a null clanId fails the first test below.
		string clanId = ( ( self != default(object) ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (self) ), "clanId", 84724049, true)) : default(string) );
		#line 8 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
		// Example: self.clanId "a1" with data {clanId:"a1", role:"officer"} stores "officer". With
		// data.clanId "b2", storage is left untouched.
		if (( clanId != default(string) ) && ( clanId == global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (data) ), "clanId", 84724049, true)) )) {
			#line 9 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
			// The role is stored as whatever object the payload carries, with no conversion or
			// validation.
			this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "clanRole"}), ((object) (global::haxe.lang.Runtime.getField(((object) (data) ), "role", 1269754742, true)) ));
		}
		}
		#line default
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
				this.storage = ((evtedor.core.DataStorage) (value) );
				#line 5 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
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
	/// <summary>
	/// The useResult hash returns a fresh Closure bound to this handler. Unmatched hashes go to the
	/// base class.
	/// </summary>
	public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
				return this.storage;
			}
			
			case 1057945732:
			{
				#line 7 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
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
				#line 7 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
				// Converts the first dynamic argument to double and passes the payload through.
				// The method then returns null.
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 7 "src/evtedor/services/handlers/ClanRoleChangedServiceHandler.hx"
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
	/// <summary>
	/// Adds storage to the field list, then defers to the base class.
	/// </summary>
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("storage");
		base.__hx_getFields(baseArr);
	}
	public evtedor.core.DataStorage storage;
}
} // end namespace evtedor.services.handlers
