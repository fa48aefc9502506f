/*
 * Per-squad battle summary filled in by ProcessResult.setupSquadResults: deployment, losses,
 * initial health values and the health values to carry over. The remaining overrides let the Haxe
 * runtime read and write these fields by name hash.
 */
namespace evtedor.battle {
	public class SquadResult : global::haxe.lang.HxObject {
		
		public SquadResult(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public SquadResult() {
			global::evtedor.battle.SquadResult.__hx_ctor_evtedor_battle_SquadResult(this);
		}
		
		
		/// <summary>
		/// Both hero healths default to -1. setupSquadResults overwrites initialHeroHealth from the
		/// squad and leaves savedHeroHealth at -1 when there is no hero or the hero is undamaged.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_SquadResult(global::evtedor.battle.SquadResult __hx_this) {
			__hx_this.savedHeroHealth = ((int) (-1) );
			__hx_this.initialHeroHealth = ((int) (-1) );
		}
		
		
		/// <summary>
		/// Numeric writes are limited to the two int fields and are truncated to int.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 518482333:
				{
					this.savedHeroHealth = ((int) (value) );
					return value;
				}
				
				
				case 30567898:
				{
					this.initialHeroHealth = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Boxed writes convert each value to its field's type; unknown hashes reach the base
		/// class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 518482333:
				{
					this.savedHeroHealth = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1903054805:
				{
					this.savedUnitHealthes = ((global::haxe.root.Array<object>) (value) );
					return value;
				}
				
				
				case 30567898:
				{
					this.initialHeroHealth = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 397861903:
				{
					this.initialUnitHealths = ((global::haxe.root.Array<object>) (value) );
					return value;
				}
				
				
				case 194603579:
				{
					this.replayIconId = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 10901062:
				{
					this.deployed = global::haxe.lang.Runtime.toBool(value);
					return value;
				}
				
				
				case 1684046097:
				{
					this.losses = ((global::evtedor.battle.SquadLosses) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reads return the stored field for known hashes, or defer to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 518482333:
				{
					return this.savedHeroHealth;
				}
				
				
				case 1903054805:
				{
					return this.savedUnitHealthes;
				}
				
				
				case 30567898:
				{
					return this.initialHeroHealth;
				}
				
				
				case 397861903:
				{
					return this.initialUnitHealths;
				}
				
				
				case 194603579:
				{
					return this.replayIconId;
				}
				
				
				case 10901062:
				{
					return this.deployed;
				}
				
				
				case 1684046097:
				{
					return this.losses;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 518482333:
				{
					return ((double) (this.savedHeroHealth) );
				}
				
				
				case 30567898:
				{
					return ((double) (this.initialHeroHealth) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("savedHeroHealth");
			baseArr.push("savedUnitHealthes");
			baseArr.push("initialHeroHealth");
			baseArr.push("initialUnitHealths");
			baseArr.push("replayIconId");
			baseArr.push("deployed");
			baseArr.push("losses");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Dead unit count, the hero's death position and the allDead flag; areAllSquadsDead reads
		/// allDead.
		/// </summary>
		public global::evtedor.battle.SquadLosses losses;
		
		/// <summary>
		/// True only when the squad deployed every unit it had.
		/// </summary>
		public bool deployed;
		
		public string replayIconId;
		
		/// <summary>
		/// Health of each unit at the start of the battle; on a forced wipe its length sets the
		/// number of losses and zeros.
		/// </summary>
		public global::haxe.root.Array<object> initialUnitHealths;
		
		public int initialHeroHealth;
		
		/// <summary>
		/// Health of damaged units in ascending order, or one zero per initial unit when the squad
		/// was wiped out on a loss.
		/// </summary>
		public global::haxe.root.Array<object> savedUnitHealthes;
		
		/// <summary>
		/// 0 after a forced wipe; -1 when there is no hero or it is at full health; otherwise its
		/// current health.
		/// </summary>
		public int savedHeroHealth;
		
	}
}
