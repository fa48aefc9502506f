using haxe.root;

namespace evtedor.battle.entities
{
	/// <summary>
	/// Death explosion on units: every live active unit within range takes the damage.
	/// </summary>
	public class Unit_explodeDamageUnits_469__Fun : haxe.lang.Function
	{
		public Unit_explodeDamageUnits_469__Fun(int posY, int posX, int damageRangeSq, int damage) : base(1, 1)
		{
			this.posY = posY;
			this.posX = posX;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Unit unit = (Unit)((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1);
			int dx = unit.posX - this.posX;
			int dy = unit.posY - this.posY;
			if (unit.health > 0 && !unit.state.Equals(UnitState.INACTIVE) && dx * dx + dy * dy <= this.damageRangeSq)
			{
				unit.takeDamage(this.damage, 0, null);
			}

			return this.damageRangeSq;
		}

		public int posY;
		public int posX;
		public int damageRangeSq;
		public int damage;
	}

	/// <summary>
	/// Death explosion on map objects: live buildings whose extent lies within range take the
	/// damage.
	/// </summary>
	public class Unit_explode_494__Fun : haxe.lang.Function
	{
		public Unit_explode_494__Fun(int distsq, int rangesq, int dmg, Unit owner) : base(1, 1)
		{
			this.distsq = distsq;
			this.rangesq = rangesq;
			this.dmg = dmg;
			this.owner = owner;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Building b = ((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1) as Building;
			if (b != null && b.health > 0 && MathUtils.distSqToRect(this.owner.posX, this.owner.posY, b.extMinX, b.extMinY, b.extMaxX, b.extMaxY) < this.rangesq)
			{
				b.takeDamage(this.dmg, 0, null);
			}

			return this.distsq;
		}

		public int distsq;
		public int rangesq;
		public int dmg;
		public Unit owner;
	}

	/// <summary>
	/// Resurrection heal of the defenders: every other live defender in range gets the heal
	/// share of its health and is recorded.
	/// </summary>
	public class Unit_doResurrect_443__Fun : haxe.lang.Function
	{
		public Unit_doResurrect_443__Fun(int distsq, Array affectedUnits, int rangesq, double healAmount, Unit owner) : base(1, 1)
		{
			this.distsq = distsq;
			this.affectedUnits = affectedUnits;
			this.rangesq = rangesq;
			this.healAmount = healAmount;
			this.owner = owner;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Unit unit = (Unit)((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1);
			int dx = unit.posX - this.owner.posX;
			int dy = unit.posY - this.owner.posY;
			if ((object)unit != (object)this.owner && unit.health > 0 && !unit.state.Equals(UnitState.INACTIVE) && dx * dx + dy * dy <= this.rangesq)
			{
				unit.changeHealth((int)(unit.stats.health * this.healAmount));
				this.affectedUnits.push(unit.id);
			}

			return this.distsq;
		}

		public int distsq;
		public Array affectedUnits;
		public int rangesq;
		public double healAmount;
		public Unit owner;
	}

	/// <summary>
	/// Resurrection heal of the map objects: live buildings in range get the heal share of their
	/// health, without energy, and are recorded.
	/// </summary>
	public class Unit_doResurrect_445__Fun : haxe.lang.Function
	{
		public Unit_doResurrect_445__Fun(int distsq, Array affectedUnitDefs, int rangesq, double healAmount, Unit owner) : base(1, 1)
		{
			this.distsq = distsq;
			this.affectedUnitDefs = affectedUnitDefs;
			this.rangesq = rangesq;
			this.healAmount = healAmount;
			this.owner = owner;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Building b = ((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1) as Building;
			if (b != null && b.health > 0 && MathUtils.distSqToRect(this.owner.posX, this.owner.posY, b.extMinX, b.extMinY, b.extMaxX, b.extMaxY) < this.rangesq)
			{
				b.changeHealth((int)(b.stats.health * this.healAmount), false);
				this.affectedUnitDefs.push(b.id);
			}

			return this.distsq;
		}

		public int distsq;
		public Array affectedUnitDefs;
		public int rangesq;
		public double healAmount;
		public Unit owner;
	}

	/// <summary>
	/// Resurrection heal of the attackers: as for the defenders, on the owner's own side.
	/// </summary>
	public class Unit_doResurrect_458__Fun : Unit_doResurrect_443__Fun
	{
		public Unit_doResurrect_458__Fun(int distsq, Array affectedUnits, int rangesq, double healAmount, Unit owner) : base(distsq, affectedUnits, rangesq, healAmount, owner)
		{
		}
	}

	/// <summary>
	/// Lands a shot on a building with the damage rolled when it was fired.
	/// </summary>
	public class Unit_makeShot_1029__Fun : haxe.lang.Function
	{
		public Unit_makeShot_1029__Fun(Building target, int damageInstance, Unit owner) : base(0, 0)
		{
			this.target = target;
			this.damageInstance = damageInstance;
			this.owner = owner;
		}

		public override object __hx_invoke0_o()
		{
			int applied = this.owner.damageTarget(this.target, this.damageInstance);
			this.owner.shotDone(this.damageInstance, applied, this.target.posX, this.target.posY, 0);
			return null;
		}

		public Building target;
		public int damageInstance;
		public Unit owner;
	}

	/// <summary>
	/// Lands a shot on a unit with the damage rolled when it was fired.
	/// </summary>
	public class Unit_makeShotAtUnit_1039__Fun : haxe.lang.Function
	{
		public Unit_makeShotAtUnit_1039__Fun(Unit target, int damageInstance, Unit owner) : base(0, 0)
		{
			this.target = target;
			this.damageInstance = damageInstance;
			this.owner = owner;
		}

		public override object __hx_invoke0_o()
		{
			int applied = this.owner.damageTarget(this.target, this.damageInstance);
			this.owner.shotDone(this.damageInstance, applied, this.target.posX, this.target.posY, 0);
			return null;
		}

		public Unit target;
		public int damageInstance;
		public Unit owner;
	}

	/// <summary>
	/// Splash on units: live active units past the direct hit radius and within the splash
	/// radius take the splash damage, which is summed.
	/// </summary>
	public class Unit_splashDamageUnits_1144__Fun : haxe.lang.Function
	{
		public Unit_splashDamageUnits_1144__Fun(int queryRangeSq, int posY, int posX, int minRangeSq, int maxRangeSq, int damage, int[] totalDamage, Unit owner) : base(1, 1)
		{
			this.queryRangeSq = queryRangeSq;
			this.posY = posY;
			this.posX = posX;
			this.minRangeSq = minRangeSq;
			this.maxRangeSq = maxRangeSq;
			this.damage = damage;
			this.totalDamage = totalDamage;
			this.owner = owner;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Unit unit = (Unit)((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1);
			int dx = unit.posX - this.posX;
			int dy = unit.posY - this.posY;
			int distSq = dx * dx + dy * dy;
			if (unit.health > 0 && !unit.state.Equals(UnitState.INACTIVE) && distSq > this.minRangeSq && distSq <= this.maxRangeSq)
			{
				this.totalDamage[0] += unit.takeDamage(this.damage, this.owner.def.damageSource, this.owner);
			}

			return this.queryRangeSq;
		}

		public int queryRangeSq;
		public int posY;
		public int posX;
		public int minRangeSq;
		public int maxRangeSq;
		public int damage;
		public int[] totalDamage;
		public Unit owner;
	}

	/// <summary>
	/// Splash on map objects: live buildings whose extent lies past the direct hit radius and
	/// within the splash radius take the splash damage, which is summed.
	/// </summary>
	public class Unit_makeSplashDamage_1172__Fun : haxe.lang.Function
	{
		public Unit_makeSplashDamage_1172__Fun(int splashRangeSq, int distsq, int radiusSq, int posY, int posX, int splashDamage, int[] totalAppliedDamage1, Unit owner) : base(1, 1)
		{
			this.splashRangeSq = splashRangeSq;
			this.distsq = distsq;
			this.radiusSq = radiusSq;
			this.posY = posY;
			this.posX = posX;
			this.splashDamage = splashDamage;
			this.totalAppliedDamage1 = totalAppliedDamage1;
			this.owner = owner;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Building b = ((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1) as Building;
			if (b != null && b.health > 0)
			{
				int distSq = MathUtils.distSqToRect(this.posX, this.posY, b.extMinX, b.extMinY, b.extMaxX, b.extMaxY);
				if (distSq > this.radiusSq && distSq < this.splashRangeSq)
				{
					this.totalAppliedDamage1[0] += b.takeDamage(this.splashDamage, this.owner.def.damageSource, this.owner);
				}
			}

			return this.distsq;
		}

		public int splashRangeSq;
		public int distsq;
		public int radiusSq;
		public int posY;
		public int posX;
		public int splashDamage;
		public int[] totalAppliedDamage1;
		public Unit owner;
	}

	/// <summary>
	/// Shows a missed shot landing at the point it was aimed at.
	/// </summary>
	public class Unit_miss_971__Fun : haxe.lang.Function
	{
		public Unit_miss_971__Fun(Vec2f shotAt, Unit owner) : base(0, 0)
		{
			this.shotAt = shotAt;
			this.owner = owner;
		}

		public override object __hx_invoke0_o()
		{
			State.instance.eventHandler.UnitMiss(this.owner.id, this.shotAt);
			return null;
		}

		public Vec2f shotAt;
		public Unit owner;
	}

	public class Unit_miss_975__Fun : haxe.lang.Function
	{
		public static Unit_miss_975__Fun __hx_current;

		public Unit_miss_975__Fun() : base(0, 0)
		{
		}

		public override object __hx_invoke0_o()
		{
			return null;
		}
	}

	/// <summary>
	/// Keeps the nearest live active defender closer than the current best and shrinks the
	/// search radius to it.
	/// </summary>
	public class Unit_refreshTarget_1345__Fun : haxe.lang.Function
	{
		public Unit_refreshTarget_1345__Fun(Unit[] newTarget, int[] dist, Unit owner) : base(1, 1)
		{
			this.newTarget = newTarget;
			this.dist = dist;
			this.owner = owner;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Unit unit = (Unit)((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1);
			int dx = unit.posX - this.owner.posX;
			int dy = unit.posY - this.owner.posY;
			int distSq = dx * dx + dy * dy;
			if (unit.health > 0 && !unit.state.Equals(UnitState.INACTIVE) && !unit.state.Equals(UnitState.RETREATED) && distSq < this.dist[0])
			{
				this.dist[0] = distSq;
				this.newTarget[0] = unit;
			}

			return this.dist[0];
		}

		public Unit[] newTarget;
		public int[] dist;
		public Unit owner;
	}

	/// <summary>
	/// Counts the live deployed attackers within aggro range and keeps the four nearest, nearest
	/// first, shrinking the search radius to the fourth.
	/// </summary>
	public class Unit_selectDefenderTarget_1242__Fun : haxe.lang.Function
	{
		public Unit_selectDefenderTarget_1242__Fun(int[] tRangeSq, int[] targets, int[] dA, Unit[] tA, Unit owner) : base(1, 1)
		{
			this.tRangeSq = tRangeSq;
			this.targets = targets;
			this.dA = dA;
			this.tA = tA;
			this.owner = owner;
		}

		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			Unit unit = (Unit)((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1);
			if (unit.health <= 0 || unit.state.Equals(UnitState.INACTIVE) || unit.state.Equals(UnitState.RETREATED))
			{
				return this.tRangeSq[0];
			}

			int dx = unit.posX - this.owner.posX;
			int dy = unit.posY - this.owner.posY;
			int distSq = dx * dx + dy * dy;
			if (distSq >= this.dA[3])
			{
				return this.tRangeSq[0];
			}

			this.targets[0]++;
			int slot = 3;
			while (slot != 0 && distSq < this.dA[slot - 1])
			{
				this.dA[slot] = this.dA[slot - 1];
				this.tA[slot] = this.tA[slot - 1];
				slot--;
			}

			this.dA[slot] = distSq;
			this.tA[slot] = unit;
			this.tRangeSq[0] = this.dA[3];
			return this.tRangeSq[0];
		}

		public int[] tRangeSq;
		public int[] targets;
		public int[] dA;
		public Unit[] tA;
		public Unit owner;
	}

	/// <summary>
	/// Raycast callback of the path finding: keeps the map object whose box the way to the goal
	/// enters first. It never stops the raycast, so every object on the way is seen.
	/// </summary>
	public class Unit_updateSubGoal_561__Fun : haxe.lang.Function
	{
		public Unit_updateSubGoal_561__Fun(int[] endY, int[] endX, HitResult[] result, MapObject[] hitObj, Unit owner) : base(1, 0)
		{
			this.endY = endY;
			this.endX = endX;
			this.result = result;
			this.hitObj = hitObj;
			this.owner = owner;
		}

		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			MapObject obj = (MapObject)((__fn_dyn1 == haxe.lang.Runtime.undefined) ? (object)__fn_float1 : __fn_dyn1);
			Building b = obj as Building;
			// The unit's own target and destroyed buildings never stand in the way.
			if ((object)obj == (object)this.owner.target || (b != null && b.health <= 0))
			{
				return false;
			}

			HitResult hit = MathUtils.intersectSegmentRect(this.owner.posX, this.owner.posY, this.endX[0], this.endY[0], obj.minX, obj.minY, obj.maxX, obj.maxY);
			HitResult best = this.result[0];
			// dt / dr is compared without dividing, as dt * best.dr < best.dt * dr.
			if (hit.hit && (long)hit.dt * best.dr < (long)best.dt * hit.dr)
			{
				this.result[0] = hit;
				this.hitObj[0] = obj;
			}

			return false;
		}

		public int[] endY;
		public int[] endX;
		public HitResult[] result;
		public MapObject[] hitObj;
		public Unit owner;
	}
}
