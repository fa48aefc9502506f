/*
 * Handles a rejected clan request. It clears the player's pending request marker when that marker
 * names the rejected clan, and then notifies the client. Storage holds the player's self record,
 * and the clientEvents transaction manager collects changes. Every call appends a
 * ClanRequestRejected client event, whether or not the stored request matched.
 */
namespace evtedor.services.handlers {
public class ClanRequestRejectServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public ClanRequestRejectServiceHandler(haxe.lang.EmptyObject empty) {
	}
	/// <summary>
	/// The transaction manager passed here is used in this class only for client-facing events.
	/// </summary>
	public ClanRequestRejectServiceHandler(evtedor.core.DataStorage storage, evtedor.core.TransactionManager clientEvents) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		this.storage = storage;
		#line 6 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		this.clientEvents = clientEvents;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_ClanRequestRejectServiceHandler(evtedor.services.handlers.ClanRequestRejectServiceHandler __hx_this, evtedor.core.DataStorage storage, evtedor.core.TransactionManager clientEvents) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		__hx_this.storage = storage;
		#line 6 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		__hx_this.clientEvents = clientEvents;
		}
		#line default
	}
	public virtual void useResult(double time, object data) {
		unchecked {
		#line 8 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		// Reads self.clanRequestId. A missing self record and a missing field both give null, and
		// null skips the delete below.
		object self = ((object) (global::haxe.lang.Runtime.getField(((object) (this.storage.data) ), "self", 1280347020, true)) );
		#line 8 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		string clanRequestId = ( ( self != default(object) ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (self) ), "clanRequestId", 1665310292, true)) : default(string) );
		#line 9 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		// Example: a stored request "c7" with data.clanId "c7" deletes self.clanRequestId. A
		// stored "c7" against "c9" leaves the pending request in place.
		if (( clanRequestId != default(string) ) && ( clanRequestId == global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (data) ), "clanId", 84724049, true)) )) {
			#line 9 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
			// The path array names nested keys, meaning the clanRequestId entry inside self.
			this.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "clanRequestId"}));
		}
		#line 11 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
		// Runs unconditionally, even when nothing was removed from storage. The event carries no
		// clan id.
		this.clientEvents.changes.push(global::evtedor.core.Change.ClientEvent(((evtedor.client.ClientEvent) (evtedor.client.ClientEvent.ClanRequestRejected) )));
		}
		#line default
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		// Dispatches on the hash argument. Unmatched hashes fall through to the base class
		// together with the field string.
		switch (hash) {
			case 420206532:
			{
				#line 6 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
				this.clientEvents = ((evtedor.core.TransactionManager) (value) );
				#line 6 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
				return value;
			}
			
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
				this.storage = ((evtedor.core.DataStorage) (value) );
				#line 5 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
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
		// Besides the two dependencies, the useResult hash returns a new Closure on each request.
		switch (hash) {
			case 420206532:
			{
				#line 6 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
				return this.clientEvents;
			}
			
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
				return this.storage;
			}
			
			case 1057945732:
			{
				#line 8 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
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
				#line 8 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
				// Converts the time argument to double and forwards the payload unchanged. The
				// method then returns null.
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 8 "src/evtedor/services/handlers/ClanRequestRejectServiceHandler.hx"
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
	/// Lists clientEvents and storage before the base class fields.
	/// </summary>
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("clientEvents");
		baseArr.push("storage");
		base.__hx_getFields(baseArr);
	}
	/// <summary>
	/// The storage whose self record is read and modified.
	/// </summary>
	public evtedor.core.DataStorage storage;
	public evtedor.core.TransactionManager clientEvents;
}
} // end namespace evtedor.services.handlers
