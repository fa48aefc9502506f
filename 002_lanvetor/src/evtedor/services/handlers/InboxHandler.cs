/*
 * Passes each incoming service payload straight to the InboxModule as a new message, ignoring the
 * time argument.
 */
namespace evtedor.services.handlers {
public class InboxHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public InboxHandler(haxe.lang.EmptyObject empty) {
	}
	/// <summary>
	/// The inbox module is the only dependency.
	/// </summary>
	public InboxHandler(evtedor.modules.InboxModule inbox) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/InboxHandler.hx"
		this.inbox = inbox;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_InboxHandler(evtedor.services.handlers.InboxHandler __hx_this, evtedor.modules.InboxModule inbox) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/InboxHandler.hx"
		__hx_this.inbox = inbox;
		}
		#line default
	}
	/// <summary>
	/// No checks are made on the data here, so null or malformed payloads reach addMessage as they
	/// are.
	/// </summary>
	public virtual void useResult(double time, object data) {
		unchecked {
		#line 8 "src/evtedor/services/handlers/InboxHandler.hx"
		this.inbox.addMessage(data);
		}
		#line default
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 1041440582:
			{
				#line 5 "src/evtedor/services/handlers/InboxHandler.hx"
				this.inbox = ((evtedor.modules.InboxModule) (value) );
				#line 5 "src/evtedor/services/handlers/InboxHandler.hx"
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
		// The inbox hash returns the module, and the useResult hash returns a new Closure on every
		// request.
		switch (hash) {
			case 1041440582:
			{
				#line 5 "src/evtedor/services/handlers/InboxHandler.hx"
				return this.inbox;
			}
			
			case 1057945732:
			{
				#line 8 "src/evtedor/services/handlers/InboxHandler.hx"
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
				#line 8 "src/evtedor/services/handlers/InboxHandler.hx"
				// Converts the first dynamic argument to double and passes the second unchanged.
				// The method then returns null.
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 8 "src/evtedor/services/handlers/InboxHandler.hx"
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
	/// Lists inbox ahead of the base class fields.
	/// </summary>
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("inbox");
		base.__hx_getFields(baseArr);
	}
	/// <summary>
	/// Set by the constructor. With the EmptyObject constructor it stays null until it is assigned.
	/// </summary>
	public evtedor.modules.InboxModule inbox;
}
} // end namespace evtedor.services.handlers
