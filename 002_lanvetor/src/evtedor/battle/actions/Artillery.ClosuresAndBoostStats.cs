/*
 * Runs an artillery strike's delayed hit and spreads miss-chance boosts from it. The zero-argument
 * function object deals area damage at a captured point and, when boosted, walks every
 * ArtilleryBoostStats in State.instance.artilleryBoost, calling
 * Artillery.applyArtilleryBoostMissChance for each entry. The two one-argument function objects
 * are callbacks for spatial queries: one applies an effect to turrets whose extent box is within
 * range, the other to units within range of the point. ArtilleryBoostStats holds one boost's
 * range, duration and miss-chance effect, and exposes them through the Haxe runtime's hash-keyed
 * field access.
 */
namespace evtedor.battle.actions{
	/// <summary>
	/// Holds the strike point, the boosted flag and the owning Artillery so the hit can run later.
	/// It reads def and stats from that Artillery when it runs, not when it is created, so any
	/// changes made in between are used.
	/// </summary>
	public class Artillery_doExecute_34__Fun : global::haxe.lang.Function {
		
		
		public Artillery_doExecute_34__Fun(int posY, int posX, bool boosted, global::evtedor.battle.actions.Artillery _gthis) : base(0, 0) {
			this.posY = posY;
			this.posX = posX;
			this.boosted = boosted;
			this._gthis = _gthis;
		}
		
		
		public int posY;
		
		public int posX;
		
		public bool boosted;
		
		public global::evtedor.battle.actions.Artillery _gthis;
		
		public override object __hx_invoke0_o() {
			// Damage is applied first, before any boost, whatever the boosted flag says.
			global::evtedor.battle.actions.Utils.makeAreaDamage(this.posX, this.posY, this._gthis.def.range, this._gthis.stats.damage, this._gthis.def.damageSource);
			if (this.boosted) {
				{
					int index = 0;
					// The boost list is read from the shared State when the hit runs, not when the
					// strike was ordered. An empty list applies nothing, and entries are handled
					// in list order.
					global::haxe.root.Array boosts = global::evtedor.battle.State.instance.artilleryBoost;
					while ((index < boosts.length)) {
						global::evtedor.battle.actions.ArtilleryBoostStats boostData = ((global::evtedor.battle.actions.ArtilleryBoostStats) (boosts.__get(index)) );
						index = (index + 1);
						global::evtedor.battle.actions.Artillery.applyArtilleryBoostMissChance(this.posX, this.posY, boostData);
					}
				}
			}
			return default(object);
		}
		
		
	}
	
	
	/// <summary>
	/// Query callback for map objects. Only Turret instances are measured; every other object is
	/// passed over with no effect.
	/// </summary>
	public class Artillery_applyArtilleryBoostMissChance_51__Fun : global::haxe.lang.Function {
		
		
		public Artillery_applyArtilleryBoostMissChance_51__Fun(int queryRangeSq, int posY, int posX, int effectRangeSq, global::evtedor.battle.effects.Effect effect) : base(1, 1) {
			this.queryRangeSq = queryRangeSq;
			this.posY = posY;
			this.posX = posX;
			this.effectRangeSq = effectRangeSq;
			this.effect = effect;
		}
		
		
		public int queryRangeSq;
		
		public int posY;
		
		public int posX;
		
		public int effectRangeSq;
		
		public global::evtedor.battle.effects.Effect effect;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// When the dynamic argument is the runtime's undefined marker, the object arrived in
			// the float slot, so that value is boxed and cast instead.
			global::evtedor.battle.entities.MapObject obj = ((global::evtedor.battle.entities.MapObject) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1) )) );
			global::evtedor.battle.entities.objects.Turret turret = ( (((object) (obj)) as global::evtedor.battle.entities.objects.Turret) );
			if ((turret != default(global::evtedor.battle.entities.objects.Turret))) {
				int otherMinX = turret.extMinX;
				int otherMinY = turret.extMinY;
				int otherMaxX = turret.extMaxX;
				int otherMaxY = turret.extMaxY;
				// Builds the squared distance from the point to the nearest point of the turret's
				// extent box, which is 0 when the point lies inside. For example, point (10,5) and
				// box x 20..30, y 0..8 give dx 10 and no y term, so 100.
				int distance = 0;
				if ((this.posX < otherMinX)) {
					int dx = (otherMinX - this.posX);
					distance = (distance + (dx * dx));
				}
				else {
					if ((this.posX > otherMaxX)) {
						int dx1 = (this.posX - otherMaxX);
						distance = (distance + (dx1 * dx1));
					}
				}
				if ((this.posY < otherMinY)) {
					int dy = (otherMinY - this.posY);
					distance = (distance + (dy * dy));
				}
				else {
					if ((this.posY > otherMaxY)) {
						int dy1 = (this.posY - otherMaxY);
						distance = (distance + (dy1 * dy1));
					}
				}
				// Inclusive test: a turret exactly at the effect range still receives the effect.
				if ((distance <= this.effectRangeSq)) {
					turret.applyEffect(this.effect);
				}
			}
			// Every path returns the captured query range squared, unchanged.
			return ((double)(this.queryRangeSq) );
		}
		
		
	}
	
	
	/// <summary>
	/// Query callback for units. It uses centre distance rather than an extent box and compares
	/// against queryRangeSq, with no separate effect range.
	/// </summary>
	public class Artillery_applyArtilleryBoostMissChance_62__Fun : global::haxe.lang.Function {
		
		
		public Artillery_applyArtilleryBoostMissChance_62__Fun(int queryRangeSq, int posY, int posX, global::evtedor.battle.effects.Effect effect) : base(1, 1) {
			this.queryRangeSq = queryRangeSq;
			this.posY = posY;
			this.posX = posX;
			this.effect = effect;
		}
		
		
		public int queryRangeSq;
		
		public int posY;
		
		public int posX;
		
		public global::evtedor.battle.effects.Effect effect;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : (__fn_dyn1) )) );
			int dx = (unit.posX - this.posX);
			int dy = (unit.posY - this.posY);
			// Inclusive: an offset of (30,40) with queryRangeSq 2500 gives 900+1600 = 2500, so
			// that unit is affected.
			if (((dx * dx) + (dy * dy)) <= this.queryRangeSq) {
				unit.applyEffect(this.effect);
			}
			return ((double)(this.queryRangeSq) );
		}
		
		
	}
	
	
	
	
	/// <summary>
	/// Boost record for miss chance. The chance value is kept only inside the effect, not as a
	/// field of its own.
	/// </summary>
	public class ArtilleryBoostStats : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves range and duration at 0 and effect null.
		/// </summary>
		public ArtilleryBoostStats(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ArtilleryBoostStats(int chance, int duration, int range) {
			global::evtedor.battle.actions.ArtilleryBoostStats.__hx_ctor_evtedor_battle_actions_ArtilleryBoostStats(this, chance, duration, range);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_actions_ArtilleryBoostStats(global::evtedor.battle.actions.ArtilleryBoostStats __hx_this, int chance, int duration, int range) {
			__hx_this.range = range;
			__hx_this.duration = duration;
			__hx_this.effect = global::evtedor.battle.effects.StackableEffect.MissChance(chance);
		}
		
		
		public int range;
		
		public int duration;
		
		public global::evtedor.battle.effects.StackableEffect effect;
		
		/// <summary>
		/// Numeric reflection setter. Duration and range take a double and truncate it to int, so
		/// 2.9 stores 2. Effect has no numeric case and falls through to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 344854356:
				{
					this.duration = ((int) (value) );
					return value;
				}
				
				
				case 1679795645:
				{
					this.range = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object setter. Effect is cast directly, so a value of another type throws
		/// InvalidCastException. The two ints go through Runtime.toInt.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1621318289:
				{
					this.effect = ((global::evtedor.battle.effects.StackableEffect) (value) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1679795645:
				{
					this.range = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1621318289:
				{
					return this.effect;
				}
				
				
				case 344854356:
				{
					return this.duration;
				}
				
				
				case 1679795645:
				{
					return this.range;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 344854356:
				{
					return ((double)(this.duration) );
				}
				
				
				case 1679795645:
				{
					return ((double)(this.range) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Pushes this class's three field names before passing the array to the base, so they come
		/// first in the list.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("effect");
			baseArr.push("duration");
			baseArr.push("range");
			base.__hx_getFields(baseArr);
		}
		
		
	}
	
}
