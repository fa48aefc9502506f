/*
 * Gates incoming battle results on map ownership. useResult passes the time and payload to the
 * battle-result module only when the map module reports a primary owned map, and drops them
 * silently otherwise. Both modules arrive through the constructor and are held in public fields.
 * The remaining overrides let the Haxe runtime read, write, list and invoke these members by field
 * hash.
 */
namespace evtedor.services.handlers {
public class BattleResultMapHandler : haxe.lang.HxObject, global::evtedor.services.IServiceHandler {
	/// <summary>
	/// Leaves both module fields null, so they must be assigned, for example through __hx_setField,
	/// before useResult runs.
	/// </summary>
	public BattleResultMapHandler(haxe.lang.EmptyObject empty) {
	}
	public BattleResultMapHandler(evtedor.modules.battleresult.ApplyBattleResultModule applyBattleResultModule, evtedor.modules.MapModule map) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
		this.applyBattleResultModule = applyBattleResultModule;
		#line 6 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
		this.map = map;
		}
		#line default
	}
	/// <summary>
	/// Performs the same two assignments as the public constructor, but on an instance that already
	/// exists.
	/// </summary>
	protected static void __hx_ctor_evtedor_services_handlers_BattleResultMapHandler(evtedor.services.handlers.BattleResultMapHandler __hx_this, evtedor.modules.battleresult.ApplyBattleResultModule applyBattleResultModule, evtedor.modules.MapModule map) {
		unchecked {
		#line 5 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
		__hx_this.applyBattleResultModule = applyBattleResultModule;
		#line 6 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
		__hx_this.map = map;
		}
		#line default
	}
	/// <summary>
	/// Nothing reaches the caller. The result is either applied in place or discarded, and the
	/// discard case raises no error and queues no change.
	/// </summary>
	public virtual void useResult(double time, object data) {
		#line 9 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
		if (!(this.map.isPrimaryOwnedMap())) {
			#line 9 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
			return;
		}
		#line 11 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
		this.applyBattleResultModule.useResult(time, data);
	}
	/// <summary>
	/// Matches on the hash argument and returns the assigned value. The field string is used only
	/// when an unmatched hash is passed on to the base class.
	/// </summary>
	public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 728840143:
			{
				#line 5 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
				this.applyBattleResultModule = ((evtedor.modules.battleresult.ApplyBattleResultModule) (value) );
				#line 5 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
				return value;
			}
			
			case 5442204:
			{
				#line 6 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
				this.map = ((evtedor.modules.MapModule) (value) );
				#line 6 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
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
	/// Asking for useResult yields a new Closure bound to this instance on every call, rather than
	/// a cached one.
	/// </summary>
	public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
		unchecked {
		#line default
		switch (hash) {
			case 728840143:
			{
				#line 5 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
				return this.applyBattleResultModule;
			}
			
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
				return new haxe.lang.Closure(this, "useResult", 1057945732);
			}
			
			case 5442204:
			{
				#line 6 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
				return this.map;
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
	/// <summary>
	/// Coerces the first dynamic argument to double and passes the second through untyped. Because
	/// useResult returns void, this case yields null.
	/// </summary>
	public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
		unchecked {
		#line default
		switch (hash) {
			case 1057945732:
			{
				#line 9 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
				this.useResult(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
				#line 9 "src/evtedor/services/handlers/BattleResultMapHandler.hx"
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
	/// Appends this class's field names before the base class adds its own.
	/// </summary>
	public override void __hx_getFields(global::haxe.root.Array<string> baseArr) {
		baseArr.push("map");
		baseArr.push("applyBattleResultModule");
		base.__hx_getFields(baseArr);
	}
	public evtedor.modules.battleresult.ApplyBattleResultModule applyBattleResultModule;
	public evtedor.modules.MapModule map;
}
} // end namespace evtedor.services.handlers
