/*
 * Reacts to a successful clan join. If the player's stored self.clanId names a different clan, it
 * queues a leaveFromClan server command for the joined clan and changes nothing else. Otherwise it
 * clears the pending clan request, records the joined clan id, and queues a getClan service for
 * the player's userId whose payload carries the clan id and a purpose object.
 * GetClanServiceHandler later applies the fetched clan. Server commands and service requests go to
 * two separate transaction managers.
 */
namespace evtedor.services.handlers {
public class JoinClanSuccessServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public JoinClanSuccessServiceHandler(haxe.lang.EmptyObject empty) {
	}
	/// <summary>
	/// Each change is pushed to whichever of serverCommands and services matches its kind, and the
	/// two may be different managers.
	/// </summary>
	public JoinClanSuccessServiceHandler(evtedor.core.DataStorage storage, evtedor.core.TransactionManager serverCommands, evtedor.core.TransactionManager services) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		this.storage = storage;
		#line 6 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		this.serverCommands = serverCommands;
		#line 7 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		this.services = services;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_JoinClanSuccessServiceHandler(evtedor.services.handlers.JoinClanSuccessServiceHandler __hx_this, evtedor.core.DataStorage storage, evtedor.core.TransactionManager serverCommands, evtedor.core.TransactionManager services) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		__hx_this.storage = storage;
		#line 6 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		__hx_this.serverCommands = serverCommands;
		#line 7 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		__hx_this.services = services;
		}
		#line default
	}
	public virtual void useResult(double time, object data) {
		unchecked {
		#line 9 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// The joined clan id comes from the payload and is used in every later step.
		string joinedClanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (data) ), "clanId", 84724049, true));
		#line 12 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		object self = ((object) (global::haxe.lang.Runtime.getField(((object) (this.storage.data) ), "self", 1280347020, true)) );
		#line 12 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		string clanId = ( ( self != default(object) ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (self) ), "clanId", 84724049, true)) : default(string) );
		#line 13 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// Example: stored "a" with joined "b" leaves "b". Stored null or "b" goes on to record the
		// join, so a repeated notification for the same clan still passes through every step
		// below.
		if (( clanId != default(string) ) && ( clanId != joinedClanId )) {
			#line 15 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
			// The command names the joined clan, so the player leaves the new clan and keeps the
			// one already stored.
			this.serverCommands.changes.push(global::evtedor.core.Change.ExecuteServerCommand("leaveFromClan", new haxe.root.Array<object>(new object[]{joinedClanId})));
			#line 16 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
			return;
		}
		#line 20 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// Removed before the userId check, so if userId is missing the method throws after the
		// request marker is already gone.
		this.storage._delete(new haxe.root.Array<object>(new object[]{"self", "clanRequestId"}));
		#line 21 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// The self record is read again after the delete.
		object userIdField = ((object) (global::haxe.lang.Runtime.getField(((object) (this.storage.data) ), "self", 1280347020, true)) );
		#line 21 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		string userId = ( ( userIdField != default(object) ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (userIdField) ), "userId", 1106197254, true)) : default(string) );
		#line 23 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// A null userId throws a HaxeException. At that point self.clanId has not been written and
		// no service has been queued.
		if (userId == default(string)) {
			#line 23 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx:23: characters 22-53)");
		}
		#line 24 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// Written before getClan is queued. GetClanServiceHandler compares the fetched data.id
		// against this stored value and ignores a mismatch.
		this.storage._set(new haxe.root.Array<object>(new object[]{"self", "clanId"}), ((object) (joinedClanId) ));
		#line 26 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// A purpose object with a single field set to true. GetClanServiceHandler branches on the
		// name of the first field of purpose.
		global::haxe.lang.DynamicObject joinedClanIdServiceData = new global::haxe.lang.DynamicObject(new int[]{1441899715}, new object[]{true}, new int[]{}, new double[]{});
		#line 27 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// The service payload holds clanId and purpose.
		global::haxe.lang.DynamicObject joinedClanIdData_ = new global::haxe.lang.DynamicObject(new int[]{84724049, 1731187102}, new object[]{joinedClanId, joinedClanIdServiceData}, new int[]{}, new double[]{});
		#line 25 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
		// Addressed to the user by userId rather than to the clan.
		this.services.changes.push(global::evtedor.core.Change.CreateService("getClan", "user", userId, ((object) (joinedClanIdData_) )));
		}
		#line default
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 192656043:
			{
				#line 6 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				this.serverCommands = ((evtedor.core.TransactionManager) (value) );
				#line 6 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				return value;
			}
			
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				this.storage = ((evtedor.core.DataStorage) (value) );
				#line 5 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				return value;
			}
			
			case 1699451550:
			{
				#line 7 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				this.services = ((evtedor.core.TransactionManager) (value) );
				#line 7 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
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
			case 192656043:
			{
				#line 6 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				return this.serverCommands;
			}
			
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				return new haxe.lang.Closure(this, "useResult", 1057945732);
			}
			
			case 1151917883:
			{
				#line 5 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				return this.storage;
			}
			
			case 1699451550:
			{
				#line 7 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				return this.services;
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
				#line 9 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 9 "src/evtedor/services/handlers/JoinClanSuccessServiceHandler.hx"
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
	/// Lists all three dependency fields, then the base class fields.
	/// </summary>
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("services");
		baseArr.push("serverCommands");
		baseArr.push("storage");
		base.__hx_getFields(baseArr);
	}
	public evtedor.core.DataStorage storage;
	public evtedor.core.TransactionManager serverCommands;
	public evtedor.core.TransactionManager services;
}
} // end namespace evtedor.services.handlers
