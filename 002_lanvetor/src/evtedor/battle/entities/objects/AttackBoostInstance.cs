namespace evtedor.battle.entities.objects {
	/// <summary>
	/// A turret's attack boost while it keeps attacking: one stack more for each full second since
	/// the attack started, up to the most stacks. Each stack adds its percent of the base damage.
	/// </summary>
	public class AttackBoostInstance : global::haxe.lang.HxObject {
		
		public AttackBoostInstance(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public AttackBoostInstance(global::evtedor.battle.BuildingAttackBoostStats stats) {
			global::evtedor.battle.entities.objects.AttackBoostInstance.__hx_ctor_evtedor_battle_entities_objects_AttackBoostInstance(this, stats);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_AttackBoostInstance(global::evtedor.battle.entities.objects.AttackBoostInstance __hx_this, global::evtedor.battle.BuildingAttackBoostStats stats) {
			__hx_this.stats = stats;
			__hx_this.startTime = 0;
			__hx_this.stacks = 0;
		}
		
		
		public global::evtedor.battle.BuildingAttackBoostStats stats;
		
		public int startTime;
		
		public int stacks;
		
		public virtual void start(int time) {
			this.startTime = time;
			this.stacks = 0;
		}
		
		
		public virtual void update(int time) {
			this.stacks = global::System.Math.Min(( ( time - this.startTime ) / 1000 ), this.stats.maxStack);
		}
		
		
		public virtual int getAddedDamage(int baseDamage) {
			return ( ( ( baseDamage * this.stats.percent ) * this.stacks ) / 100 );
		}
		
		
	}
}
