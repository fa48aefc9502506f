/*
 * Carries one squad's battle losses as three public fields and exposes them by hash to Haxe's
 * dynamic field access, so reads and writes by name reach the same fields as direct access.
 */
namespace evtedor.battle {
	/// <summary>
	/// What a squad lost in the battle: the number of units, where its hero died (null if the
	/// hero lived) and whether nobody of it is left.
	/// </summary>
	public class SquadLosses : global::haxe.lang.HxObject {
		
		public SquadLosses(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public SquadLosses(int units, global::evtedor.battle.Vec2 hero, bool allDead) {
			global::evtedor.battle.SquadLosses.__hx_ctor_evtedor_battle_SquadLosses(this, units, hero, allDead);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_SquadLosses(global::evtedor.battle.SquadLosses __hx_this, int units, global::evtedor.battle.Vec2 hero, bool allDead) {
			__hx_this.units = units;
			__hx_this.hero = hero;
			__hx_this.allDead = allDead;
		}
		
		
		public int units;
		
		public global::evtedor.battle.Vec2 hero;
		
		public bool allDead;
		
		/// <summary>
		/// Sets the field chosen by the name hash; unknown hashes go to the base class, and the
		/// value passed in is returned unchanged.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 652700015:
				{
					this.units = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1158363130:
				{
					// A plain C# cast: a value that is neither null nor a Vec2 throws
					// InvalidCastException.
					this.hero = ((global::evtedor.battle.Vec2) (value) );
					return value;
				}
				
				
				case 1286805605:
				{
					this.allDead = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns units and allDead boxed; throwErrors, isCheck and handleProperties only reach
		/// the base class for other hashes.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 652700015:
				{
					return this.units;
				}
				
				
				case 1158363130:
				{
					return this.hero;
				}
				
				
				case 1286805605:
				{
					return this.allDead;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Adds the three field names before the base class's, matching the three cases in the two
		/// switches.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("allDead");
			baseArr.push("hero");
			baseArr.push("units");
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
