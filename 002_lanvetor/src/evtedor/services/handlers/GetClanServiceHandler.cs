/*
 * Consumes clan data fetched for the joinClanSuccess purpose and completes a join by applying the
 * clan to the player. The first field name of the purpose object must be joinClanSuccess, or an
 * exception is thrown. Removed clans, and clans other than the one in self.clanId, are ignored. On
 * a match, the ClanModule applies the join and two server commands, which refresh the clan rating
 * and the member level, are queued on the transaction change list reached through the module's
 * context.
 */
namespace evtedor.services.handlers {
public class GetClanServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public GetClanServiceHandler(haxe.lang.EmptyObject empty) {
	}
	public GetClanServiceHandler(evtedor.core.DataStorage storage, evtedor.modules.ClanModule clan) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
		this.storage = storage;
		#line 6 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
		this.clan = clan;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_GetClanServiceHandler(evtedor.services.handlers.GetClanServiceHandler __hx_this, evtedor.core.DataStorage storage, evtedor.modules.ClanModule clan) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
		__hx_this.storage = storage;
		#line 6 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
		__hx_this.clan = clan;
		}
		#line default
	}
	/// <summary>
	/// The parameter holds both purpose and data, and data is the clan record itself.
	/// </summary>
	public virtual void useResult(double time, object result) {
		unchecked {
		#line 8 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
		// Only the first field name of purpose is compared, and its value is never read.
		if (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(haxe.lang.Runtime.getField(result, "purpose", 1731187102, true)).__get(0)) == "joinClanSuccess") {
			#line 11 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
			object removed = ((object) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (result) ), "data", 1113806378, true)) ), "removed", 1929387936, true)) );
			#line 12 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
			// A removed flag that is present and true stops processing. An absent or false flag
			// lets processing continue.
			if (( removed != default(object) ) && global::haxe.lang.Runtime.toBool(removed)) {
				#line 12 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				return;
			}
			#line 14 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
			object self = ((object) (global::haxe.lang.Runtime.getField(((object) (this.storage.data) ), "self", 1280347020, true)) );
			#line 14 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
			string clanId = ( ( self != default(object) ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (self) ), "clanId", 84724049, true)) : default(string) );
			#line 15 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
			// Without a stored clan id there is no clan to apply, so the data is dropped silently.
			if (clanId != default(string)) {
				#line 16 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				object clanData = ((object) (global::haxe.lang.Runtime.getField(((object) (result) ), "data", 1113806378, true)) );
				#line 17 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				// Example: self.clanId "k1" with data.id "k2" returns without changes, while "k1"
				// with "k1" applies the join.
				if (clanId != global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (clanData) ), "id", 23515, true))) {
					#line 18 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
					return;
				}
				#line 20 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				// Passes true here, whereas the creation path passes false.
				this.clan.applyClanJoin(clanData, true);
				#line 22 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				// Both commands take no arguments and are queued after the join has been applied,
				// in this order.
				this.clan.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("updatePlayerClanRating", new haxe.root.Array<object>(new object[0])));
				#line 23 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				this.clan.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("updateClanMemberLevel", new haxe.root.Array<object>(new object[0])));
			}
		} else {
			#line 29 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
			// Any purpose other than joinClanSuccess is treated as an error.
			throw haxe.lang.HaxeException.wrap("invalid choice");
		}
		}
		#line default
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 1103259606:
			{
				#line 6 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				this.clan = ((evtedor.modules.ClanModule) (value) );
				#line 6 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				return value;
			}
			
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				this.storage = ((evtedor.core.DataStorage) (value) );
				#line 5 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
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
			case 1103259606:
			{
				#line 6 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				return this.clan;
			}
			
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				return this.storage;
			}
			
			case 1057945732:
			{
				#line 8 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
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
				#line 8 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 8 "src/evtedor/services/handlers/GetClanServiceHandler.hx"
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
	/// Lists clan and storage, then the base class fields.
	/// </summary>
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("clan");
		baseArr.push("storage");
		base.__hx_getFields(baseArr);
	}
	public evtedor.core.DataStorage storage;
	public evtedor.modules.ClanModule clan;
}
} // end namespace evtedor.services.handlers
