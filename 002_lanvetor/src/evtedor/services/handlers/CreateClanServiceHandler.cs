/*
 * Applies the outcome of a clan-creation request. The payload's first field is expected to be
 * either error or result. An error becomes a ClanCreateError client event. A result is checked
 * against the player's current clan before the creation cost is spent and the player is recorded
 * as leader of the new clan; if the player already belongs to a different clan, a removeOwnClan
 * server command for the newly created clan is queued instead. Every effect goes through the
 * Context: storage, defs, and the player, clan and transaction modules.
 */
namespace evtedor.services.handlers {
public class CreateClanServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public CreateClanServiceHandler(haxe.lang.EmptyObject empty) {
	}
	public CreateClanServiceHandler(global::evtedor.Context ctx) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
		this.context = ctx;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_CreateClanServiceHandler(evtedor.services.handlers.CreateClanServiceHandler __hx_this, global::evtedor.Context ctx) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
		__hx_this.context = ctx;
		}
		#line default
	}
	public virtual void useResult(double time, object data) {
		unchecked {
		// Only the first field name returned by Reflect.fields decides the branch. A payload
		// carrying both error and result is handled by whichever name is listed first.
		switch (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(data).__get(0))) {
			case "error":
			{
				#line 11 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// The error text is coerced to a string and carried in the client event. Storage
				// and resources are left untouched.
				this.context.modules.transaction.changes.push(global::evtedor.core.Change.ClientEvent(((evtedor.client.ClientEvent) (evtedor.client.ClientEvent.ClanCreateError(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (data) ), "error", 1932118984, true)))) )));
				#line 9 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				break;
			}
			
			case "result":
			{
				#line 15 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// The result holds the clan record and the spendReal flag read further down.
				object result = ((object) (global::haxe.lang.Runtime.getField(((object) (data) ), "result", 142895325, true)) );
				#line 16 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				object clan = ((object) (global::haxe.lang.Runtime.getField(((object) (result) ), "clan", 1103259606, true)) );
				#line 18 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				string clanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (clan) ), "id", 23515, true));
				#line 19 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				object self = ((object) (global::haxe.lang.Runtime.getField(((object) (this.context.storage.data) ), "self", 1280347020, true)) );
				#line 19 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// A missing self record or a missing clanId both count as having no clan.
				string exClanId = ( ( self != default(object) ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (self) ), "clanId", 84724049, true)) : default(string) );
				#line 20 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// Example: self.clanId "old" with new clan "new" queues removeOwnClan("new") and
				// stops. If self.clanId is null or already "new", the method goes on to spending
				// and the storage updates.
				if (( exClanId != default(string) ) && ( exClanId != clanId )) {
					#line 21 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
					// The argument is the new clan's id, not the existing one, and no resources
					// are spent on this path.
					this.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("removeOwnClan", new haxe.root.Array<object>(new object[]{clanId})));
					#line 22 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
					return;
				}
				#line 24 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				object clanSpendReal = ((object) (global::haxe.lang.Runtime.getField(((object) (result) ), "spendReal", 1984962012, true)) );
				#line 25 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// The cost comes from the definitions under clan.creationCost, not from the
				// payload. The payload only supplies whether real currency was spent.
				object clanCreationCost = ((object) (this.context.defs._get(new haxe.root.Array<object>(new object[]{"clan", "creationCost"}))) );
				#line 27 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// Spending comes before the storage writes. If spendResources throws, clanId and
				// clanRole remain unchanged.
				this.context.modules.player.spendResources(clanCreationCost, ResourceChangeReason.ClanCreate, ((object) (global::haxe.lang.Runtime.toBool(clanSpendReal)) ), default(object));
				#line 28 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				this.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "clanId"}), ((object) (clanId) ));
				#line 29 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// The creator is always recorded with the role "leader".
				this.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "clanRole"}), ((object) ("leader") ));
				#line 31 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// Passes false here, whereas GetClanServiceHandler passes true to the same call.
				this.context.modules.clan.applyClanJoin(clan, false);
				#line 14 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				break;
			}
			
			default:
			{
				#line 37 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				// Any other first field name is rejected with an exception.
				throw haxe.lang.HaxeException.wrap("invalid choice");
			}
			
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
				#line 5 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				this.context = ((global::evtedor.Context) (value) );
				#line 5 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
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
				#line 5 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				return this.context;
			}
			
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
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
				#line 9 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 9 "src/evtedor/services/handlers/CreateClanServiceHandler.hx"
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
	/// The context through which every read and write in useResult is made.
	/// </summary>
	public global::evtedor.Context context;
}
} // end namespace evtedor.services.handlers
