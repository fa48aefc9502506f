/*
 * Keeps the eight collaborators a workshop helper needs and offers one action, setWorkshopReady,
 * which gives a map item a new state object through the stored StateMapStorage. The other members
 * let the haxe runtime read, write, list and call these fields and that method by name,
 * dispatching on a hash in switch statements.
 */
namespace evtedor.modules {
	public class CraftModule : global::haxe.lang.HxObject {
		/// <summary>
		/// Leaves every field at its default; nothing is assigned until the other constructor runs
		/// or the field setters are used.
		/// </summary>
		public    CraftModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    CraftModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.CommandEvents commandEvents, global::evtedor.modules.ResourceExchangeModule resourceExchange, global::evtedor.modules.SalesModule sales) {
			global::evtedor.modules.CraftModule.__hx_ctor_evtedor_modules_CraftModule(this, storage, defs, player, mapStorage, restrictions, commandEvents, resourceExchange, sales);
		}
		
		
		/// <summary>
		/// Does the real setup as a static helper, so a subclass constructor can run it on its own
		/// instance. It only stores the references and does no null checks, so a null passed here
		/// shows up later, when a method uses that field.
		/// </summary>
		protected static   void __hx_ctor_evtedor_modules_CraftModule(global::evtedor.modules.CraftModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.RestrictionsModule restrictions, global::evtedor.CommandEvents commandEvents, global::evtedor.modules.ResourceExchangeModule resourceExchange, global::evtedor.modules.SalesModule sales) {
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.player = player;
			__hx_this.mapStorage = mapStorage;
			__hx_this.restrictions = restrictions;
			__hx_this.commandEvents = commandEvents;
			__hx_this.resourceExchange = resourceExchange;
			__hx_this.sales = sales;
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.PlayerModule player;
		
		public global::evtedor.StateMapStorage mapStorage;
		
		public global::evtedor.modules.RestrictionsModule restrictions;
		
		public global::evtedor.CommandEvents commandEvents;
		
		public global::evtedor.modules.ResourceExchangeModule resourceExchange;
		
		public global::evtedor.modules.SalesModule sales;
		
		
		/// <summary>
		/// Replaces the workshop's state with an object whose string field is "ready" and whose two
		/// numeric fields are time and 0. The conditional on time yields the same value whether
		/// time is whole or fractional, so 1500 and 1500.5 are both stored as given.
		/// </summary>
		public virtual   void setWorkshopReady(object workshop, double time) {
			this.mapStorage.setMapItemState(workshop, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"ready"}, new int[]{99632527, 790726024}, new double[]{(  (( time == (int) time )) ? (( (double) (((int) (time) )) )) : ( time ) ), ((double) (0) )}));
		}
		
		
		/// <summary>
		/// Assigns a field by its name hash. Each case casts value to that field's type, so a value
		/// of another type throws, and any unknown hash is passed to the base object.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 2005185548:
				{
					this.sales = ((global::evtedor.modules.SalesModule) (value) );
					return value;
				}
				
				
				case 1387911441:
				{
					this.resourceExchange = ((global::evtedor.modules.ResourceExchangeModule) (value) );
					return value;
				}
				
				
				case 1147190980:
				{
					this.commandEvents = ((global::evtedor.CommandEvents) (value) );
					return value;
				}
				
				
				case 1109859047:
				{
					this.restrictions = ((global::evtedor.modules.RestrictionsModule) (value) );
					return value;
				}
				
				
				case 1698285567:
				{
					this.mapStorage = ((global::evtedor.StateMapStorage) (value) );
					return value;
				}
				
				
				case 934865761:
				{
					this.player = ((global::evtedor.modules.PlayerModule) (value) );
					return value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (value) );
					return value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Returns a field by hash. For setWorkshopReady's hash it returns a new Closure bound to
		/// this instance, so each read of the method yields a fresh function object.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 2005185548:
				{
					return this.sales;
				}
				
				
				case 1387911441:
				{
					return this.resourceExchange;
				}
				
				
				case 1147190980:
				{
					return this.commandEvents;
				}
				
				
				case 1109859047:
				{
					return this.restrictions;
				}
				
				
				case 1698285567:
				{
					return this.mapStorage;
				}
				
				
				case 934865761:
				{
					return this.player;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 967365274:
				{
					return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setWorkshopReady", 967365274)) );
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Calls setWorkshopReady with the first argument as the workshop and the second converted
		/// to double. The method returns nothing, so the case breaks out and the call yields null.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 967365274:
				{
					this.setWorkshopReady(dynargs[0], ((double) (global::haxe.lang.Runtime.toDouble(dynargs[1])) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Adds the eight data field names before the base names; setWorkshopReady is not listed.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("sales");
			baseArr.push("resourceExchange");
			baseArr.push("commandEvents");
			baseArr.push("restrictions");
			baseArr.push("mapStorage");
			baseArr.push("player");
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
	}
}
