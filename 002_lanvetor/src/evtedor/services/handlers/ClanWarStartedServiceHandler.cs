/*
 * Starts the first period of a clan war when a war-started notification arrives before that stage
 * has ended. The stage end time is read from the payload as a double and handed to the
 * ClanWarFirstPeriodModule. Notifications that arrive at or after the end time are dropped.
 */
namespace evtedor.services.handlers {
public class ClanWarStartedServiceHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	public ClanWarStartedServiceHandler(haxe.lang.EmptyObject empty) {
	}
	/// <summary>
	/// The module passed here is the only dependency, and useResult drives it.
	/// </summary>
	public ClanWarStartedServiceHandler(evtedor.modules.ClanWarFirstPeriodModule clanWarFirstPeriod) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
		this.clanWarFirstPeriod = clanWarFirstPeriod;
		}
		#line default
	}
	protected static void __hx_ctor_evtedor_services_handlers_ClanWarStartedServiceHandler(evtedor.services.handlers.ClanWarStartedServiceHandler __hx_this, evtedor.modules.ClanWarFirstPeriodModule clanWarFirstPeriod) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
		__hx_this.clanWarFirstPeriod = clanWarFirstPeriod;
		}
		#line default
	}
	/// <summary>
	/// Example: time 1000 with stageEndTime 1600 calls initFirstPeriod(1600). Any time of 1600 or
	/// later does nothing, because the comparison is strict.
	/// </summary>
	public virtual void useResult(double time, object data) {
		#line 9 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
		if (time < ((double) (global::haxe.lang.Runtime.getField_f(((object) (data) ), "stageEndTime", 913913450, true)) )) {
			unchecked {
			#line 10 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
			// Passes the stage end time, not the current time. The field is read again here rather
			// than reused from the comparison.
			this.clanWarFirstPeriod.initFirstPeriod(((double) (global::haxe.lang.Runtime.getField_f(((object) (data) ), "stageEndTime", 913913450, true)) ));
			}
			#line default
		}
	}
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		// Dispatches on the hash argument. Unmatched hashes go to the base class along with the
		// field string.
		switch (hash) {
			case 988155775:
			{
				#line 5 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
				this.clanWarFirstPeriod = ((evtedor.modules.ClanWarFirstPeriodModule) (value) );
				#line 5 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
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
		// The useResult hash returns a new Closure on each request.
		switch (hash) {
			case 988155775:
			{
				#line 5 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
				return this.clanWarFirstPeriod;
			}
			
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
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
				#line 9 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
				// Converts the time to double before the call, so a numeric dynamic argument of
				// any kind is accepted.
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 9 "src/evtedor/services/handlers/ClanWarStartedServiceHandler.hx"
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
	/// Adds clanWarFirstPeriod before the base class fields.
	/// </summary>
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("clanWarFirstPeriod");
		base.__hx_getFields(baseArr);
	}
	public evtedor.modules.ClanWarFirstPeriodModule clanWarFirstPeriod;
}
} // end namespace evtedor.services.handlers
