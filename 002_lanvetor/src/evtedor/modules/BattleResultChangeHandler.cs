/*
 * Fans out battle results and cell captures to the registered listeners, in the order they were
 * added. Listeners sit in an untyped haxe Array and are cast back to IBattleResultChangeListener
 * on each dispatch. Overrides of the runtime's field hooks let dynamic code read, set, list and
 * call the same members by name.
 */
namespace evtedor.modules {
	public class BattleResultChangeHandler : haxe.lang.HxObject {
		
		/// <summary>
		/// Holds the registered listeners; addListener appends to it and both dispatch methods walk
		/// it from index 0.
		/// </summary>
		public global::haxe.root.Array<object> listeners;
		
		/// <summary>
		/// Leaves listeners null, so addListener or a dispatch throws until the field is assigned,
		/// for example through __hx_setField.
		/// </summary>
		public BattleResultChangeHandler(haxe.lang.EmptyObject empty)
		{
		}
		
		
		public BattleResultChangeHandler()
		{
			unchecked 
			{
				global::evtedor.modules.BattleResultChangeHandler.__hx_ctor_evtedor_modules_BattleResultChangeHandler(this);
			}
		}
		
		
		/// <summary>
		/// Starts with an empty listener array, so a dispatch before any addListener simply does
		/// nothing.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_BattleResultChangeHandler(global::evtedor.modules.BattleResultChangeHandler __hx_this)
		{
			unchecked 
			{
				__hx_this.listeners = new global::haxe.root.Array<object>(new object[]{});
			}
		}
		
		
		/// <summary>
		/// There is no duplicate check: a listener added twice is called twice for each event.
		/// </summary>
		public virtual void addListener(global::evtedor.modules.IBattleResultChangeListener listener){
			unchecked 
			{
				( (global::haxe.root.Array<object>) (this.listeners) ).push(listener);
			}
		}
		
		
		/// <summary>
		/// Both arguments go to each listener unchanged; the length is reread on every pass, so a
		/// listener pushed onto this array during dispatch is also called in the same pass.
		/// </summary>
		public virtual void battleEnd(string cellId, global::evtedor.battle.ProcessResult battleReport){
			unchecked 
			{
				{
					int i = 0;
					global::haxe.root.Array<object> currentListeners = ((global::haxe.root.Array<object>) (this.listeners) );
					while (( i < currentListeners.length )) {
						global::evtedor.modules.IBattleResultChangeListener l = ((global::evtedor.modules.IBattleResultChangeListener) ( currentListeners[i]) );
						++ i;
						// An exception thrown by a listener propagates out and the remaining
						// listeners are not called.
						l.battleEnd(cellId, battleReport);
					}
				}
				
			}
		}
		
		
		/// <summary>
		/// Works like battleEnd, passing only the cell id.
		/// </summary>
		public virtual void cellCaptured(string cellId){
			unchecked 
			{
				{
					int i = 0;
					global::haxe.root.Array<object> currentListeners = ((global::haxe.root.Array<object>) (this.listeners) );
					while (( i < currentListeners.length )) {
						global::evtedor.modules.IBattleResultChangeListener l = ((global::evtedor.modules.IBattleResultChangeListener) ( currentListeners[i]) );
						++ i;
						l.cellCaptured(cellId);
					}
				}
				
			}
		}
		
		
		/// <summary>
		/// Only listeners is handled here; any other name is passed to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties){
			unchecked 
			{
				switch (hash) {
					case 1938711935:
					{
						this.listeners = ((global::haxe.root.Array<object>) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Methods come back as closures bound to this instance; listeners returns the live array
		/// itself, not a copy.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties){
			unchecked 
			{
				switch (hash) {
					case 2080437472:
					{
						return new global::haxe.lang.Closure(this, "cellCaptured", 2080437472);
					}
					
					
					case 400886147:
					{
						return new global::haxe.lang.Closure(this, "battleEnd", 400886147);
					}
					
					
					case 1770928053:
					{
						return new global::haxe.lang.Closure(this, "addListener", 1770928053);
					}
					
					
					case 1938711935:
					{
						return this.listeners;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Arguments are unpacked by position; after a void method the switch falls through to
		/// return null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs){
			unchecked 
			{
				switch (hash) {
					case 2080437472:
					{
						this.cellCaptured(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 400886147:
					{
						this.battleEnd(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::evtedor.battle.ProcessResult) (dynargs[1]) ));
						break;
					}
					
					
					case 1770928053:
					{
						this.addListener(((global::evtedor.modules.IBattleResultChangeListener) (dynargs[0]) ));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return null;
			}
		}
		
		
		/// <summary>
		/// Adds this class's one field name before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr){
			unchecked 
			{
				baseArr.push(@"listeners");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
