/*
 * Holds the tuning values for one battle action and prepares them for use. init scales spread and
 * range into fixed-point units (times 8, divided by 100), initializes each level definition with
 * the one before it, and takes a fresh damage-source id from the shared Defs counter. getRealRange
 * and getRealSpread undo that scaling. hxSerialize and hxUnserialize write and read the same
 * twelve fields in one fixed order. The __hx_* overrides let the Haxe runtime read, write and
 * invoke members by field-name hash; any unknown hash goes to the base HxObject.
 */
using System;
using evtedor.battle;

namespace evtedor.battle {

	/// <summary>
	/// Plain data holder whose values are read from outside and then normalized once by init.
	/// </summary>
	public class ActionDef : global::haxe.lang.HxObject {
		
		/// <summary>
		/// This constructor skips the default-setting step, so every field keeps its CLR default (0
		/// or null) until it is set or unserialized.
		/// </summary>
		public ActionDef(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ActionDef() {
			global::evtedor.battle.ActionDef.__hx_ctor_evtedor_battle_ActionDef(this);
		}
		
		
		/// <summary>
		/// Zeroes the numeric fields and nulls unit. name and levels are not touched here, so they
		/// stay null until assigned.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_ActionDef(global::evtedor.battle.ActionDef __hx_this) {
			__hx_this.damageSource = 0;
			__hx_this.unit = default(string);
			__hx_this.shotSpeedup = 0;
			__hx_this.moveSpeedup = 0;
			__hx_this.range = 0;
			__hx_this.period = 0;
			__hx_this.spread = 0;
			__hx_this.delay = 0;
			__hx_this.costInc = 0;
			__hx_this.cost = 0;
		}
		
		
		public string name;
		
		public int cost;
		
		public int costInc;
		
		public int delay;
		
		public int spread;
		
		public int period;
		
		public int range;
		
		public int moveSpeedup;
		
		public int shotSpeedup;
		
		public string unit;
		
		/// <summary>
		/// Level definitions keyed by an int. init casts each value to ActionLevelDef, so no other
		/// type may be stored here.
		/// </summary>
		public global::haxe.ds.IntMap levels;
		
		/// <summary>
		/// Stays 0 until init assigns the next id from defs.nextDamageSourceId.
		/// </summary>
		public int damageSource;
		
		
		/// <summary>
		/// Call init exactly once per definition, because each call scales spread and range again.
		/// Levels are initialized in the order the IntMap value iterator yields them, each
		/// receiving the level before it.
		/// </summary>
		public virtual   void init(string name, global::evtedor.battle.Defs defs) {
			this.name = name;
			// Integer division truncates the result. For example, spread 55 becomes 55*8/100 =
			// 440/100 = 4, and getRealSpread then returns 100*4/8.0 = 50.0.
			this.spread = ( ( this.spread * 8 ) / 100 );
			this.range = ( ( this.range * 8 ) / 100 );
			// A definition with no levels simply skips level setup.
			if (( this.levels != default(global::haxe.ds.IntMap) )) {
				// _g carries the previously initialized level, so the first level receives null
				// and each later level receives its predecessor.
				global::evtedor.battle.ActionLevelDef _g = default(global::evtedor.battle.ActionLevelDef);
				object levels2 = new global::haxe.ds._IntMap.IntMapValueIterator(this.levels);
				// The iterator is driven through Runtime.callField by member name, not by direct
				// calls.
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(levels2, "hasNext", 407283053, default(object[])))) {
					global::evtedor.battle.ActionLevelDef level = ((global::evtedor.battle.ActionLevelDef) (global::haxe.lang.Runtime.callField(levels2, "next", 1224901875, default(object[]))) );
					level.init(_g);
					_g = level;
				}
				
			}
			
			// Post-increment hands this action the counter's current value and advances the shared
			// counter. That way each action initialized against the same Defs gets its own id.
			this.damageSource = defs.nextDamageSourceId++;
		}
		
		
		public virtual   double getRealRange() {
			return this.getRealValue(this.range);
		}
		
		
		public virtual   double getRealSpread() {
			return this.getRealValue(this.spread);
		}
		
		
		/// <summary>
		/// Reverses the init scaling with floating-point division, so 4 becomes 400/8.0 = 50.0. The
		/// result is a double, but it cannot recover digits lost to the truncation in init.
		/// </summary>
		public virtual   double getRealValue(int value) {
			return ( ( 100 * value ) / 8.0 );
		}
		
		
		/// <summary>
		/// The write order must match the read order in hxUnserialize exactly. After init, spread
		/// and range are written in their scaled form, and damageSource is the id already assigned.
		/// </summary>
		public virtual   void hxSerialize(global::haxe.Serializer s) {
			s.serialize(this.name);
			s.serialize(this.cost);
			s.serialize(this.costInc);
			s.serialize(this.delay);
			s.serialize(this.spread);
			s.serialize(this.period);
			s.serialize(this.range);
			s.serialize(this.moveSpeedup);
			s.serialize(this.shotSpeedup);
			s.serialize(this.unit);
			s.serialize(this.levels);
			s.serialize(this.damageSource);
		}
		
		
		/// <summary>
		/// Reads the values back in the same order they were written. Reading does not call init,
		/// so scaled values stay scaled and are not rescaled.
		/// </summary>
		public virtual   void hxUnserialize(global::haxe.Unserializer s) {
			this.name = global::haxe.lang.Runtime.toString(s.unserialize());
			this.cost = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.costInc = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.delay = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.spread = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.period = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.range = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.moveSpeedup = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.shotSpeedup = global::haxe.lang.Runtime.toInt(s.unserialize());
			this.unit = global::haxe.lang.Runtime.toString(s.unserialize());
			this.levels = ((global::haxe.ds.IntMap) (s.unserialize()) );
			this.damageSource = global::haxe.lang.Runtime.toInt(s.unserialize());
		}
		
		
		/// <summary>
		/// Float setter for the int fields only. The value is truncated by the (int) cast, but the
		/// untruncated value is what gets returned.
		/// </summary>
		public override  double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 574960298:
				{
					this.damageSource = ((int) (value) );
					return value;
				}
				
				
				case 296252360:
				{
					this.shotSpeedup = ((int) (value) );
					return value;
				}
				
				
				case 958424721:
				{
					this.moveSpeedup = ((int) (value) );
					return value;
				}
				
				
				case 1679795645:
				{
					this.range = ((int) (value) );
					return value;
				}
				
				
				case 991650049:
				{
					this.period = ((int) (value) );
					return value;
				}
				
				
				case 1133691507:
				{
					this.spread = ((int) (value) );
					return value;
				}
				
				
				case 1462163331:
				{
					this.delay = ((int) (value) );
					return value;
				}
				
				
				case 2053321873:
				{
					this.costInc = ((int) (value) );
					return value;
				}
				
				
				case 1103412813:
				{
					this.cost = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Object setter that also covers levels, unit and name. Ints go through Runtime.toInt, and
		/// strings through Runtime.toString.
		/// </summary>
		public override  object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 574960298:
				{
					this.damageSource = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 609205871:
				{
					this.levels = ((global::haxe.ds.IntMap) (value) );
					return value;
				}
				
				
				case 1302973060:
				{
					this.unit = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 296252360:
				{
					this.shotSpeedup = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 958424721:
				{
					this.moveSpeedup = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1679795645:
				{
					this.range = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 991650049:
				{
					this.period = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1133691507:
				{
					this.spread = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1462163331:
				{
					this.delay = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 2053321873:
				{
					this.costInc = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1103412813:
				{
					this.cost = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1224700491:
				{
					this.name = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Method hashes return a new Closure bound to this instance; field hashes return the
		/// current value, boxed.
		/// </summary>
		public override  object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 112843575:
				{
					return new global::haxe.lang.Closure(this, "hxUnserialize", 112843575);
				}
				
				
				case 336134320:
				{
					return new global::haxe.lang.Closure(this, "hxSerialize", 336134320);
				}
				
				
				case 1154567101:
				{
					return new global::haxe.lang.Closure(this, "getRealValue", 1154567101);
				}
				
				
				case 1714206887:
				{
					return new global::haxe.lang.Closure(this, "getRealSpread", 1714206887);
				}
				
				
				case 2000187913:
				{
					return new global::haxe.lang.Closure(this, "getRealRange", 2000187913);
				}
				
				
				case 1169898256:
				{
					return new global::haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 574960298:
				{
					return this.damageSource;
				}
				
				
				case 609205871:
				{
					return this.levels;
				}
				
				
				case 1302973060:
				{
					return this.unit;
				}
				
				
				case 296252360:
				{
					return this.shotSpeedup;
				}
				
				
				case 958424721:
				{
					return this.moveSpeedup;
				}
				
				
				case 1679795645:
				{
					return this.range;
				}
				
				
				case 991650049:
				{
					return this.period;
				}
				
				
				case 1133691507:
				{
					return this.spread;
				}
				
				
				case 1462163331:
				{
					return this.delay;
				}
				
				
				case 2053321873:
				{
					return this.costInc;
				}
				
				
				case 1103412813:
				{
					return this.cost;
				}
				
				
				case 1224700491:
				{
					return this.name;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Numeric read path, which returns the int fields widened to double.
		/// </summary>
		public override  double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 574960298:
				{
					return ((double) (this.damageSource) );
				}
				
				
				case 296252360:
				{
					return ((double) (this.shotSpeedup) );
				}
				
				
				case 958424721:
				{
					return ((double) (this.moveSpeedup) );
				}
				
				
				case 1679795645:
				{
					return ((double) (this.range) );
				}
				
				
				case 991650049:
				{
					return ((double) (this.period) );
				}
				
				
				case 1133691507:
				{
					return ((double) (this.spread) );
				}
				
				
				case 1462163331:
				{
					return ((double) (this.delay) );
				}
				
				
				case 2053321873:
				{
					return ((double) (this.costInc) );
				}
				
				
				case 1103412813:
				{
					return ((double) (this.cost) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Void methods break out of the switch and end with a null result. Methods that return
		/// values return those values directly.
		/// </summary>
		public override  object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 112843575:
				{
					this.hxUnserialize(((global::haxe.Unserializer) (dynargs[0]) ));
					break;
				}
				
				
				case 336134320:
				{
					this.hxSerialize(((global::haxe.Serializer) (dynargs[0]) ));
					break;
				}
				
				
				case 1154567101:
				{
					return this.getRealValue(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 1714206887:
				{
					return this.getRealSpread();
				}
				
				
				case 2000187913:
				{
					return this.getRealRange();
				}
				
				
				case 1169898256:
				{
					this.init(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::evtedor.battle.Defs) (dynargs[1]) ));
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
		/// Adds this class's field names first, then lets the base class append its own.
		/// </summary>
		public override  void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("damageSource");
			baseArr.push("levels");
			baseArr.push("unit");
			baseArr.push("shotSpeedup");
			baseArr.push("moveSpeedup");
			baseArr.push("range");
			baseArr.push("period");
			baseArr.push("spread");
			baseArr.push("delay");
			baseArr.push("costInc");
			baseArr.push("cost");
			baseArr.push("name");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
	}
	
}
