/*
 * A single-use mine. It wakes every def.period, with a random starting offset, unless it is spent
 * or stunned, queries the attackers within def.rangeMaxSq, and depending on the query result
 * either waits for the next scan or triggers. Triggering marks it spent and reports it, then after
 * def.shotDelay a timeout deals area damage reduced by each unit's mineArmour and reports the mine
 * destroyed. Temporary effects can stun or freeze it through a Stun component and, for freezing, a
 * TemporaryEffects set created on first use, with the mine as its effect factory.
 */
using System;
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class Mine : global::evtedor.battle.entities.MapObject, global::haxe.lang.IHxObject, global::evtedor.battle.effects.EffectReceiver, global::evtedor.battle.effects.EffectFactory {
		public Mine(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public Mine(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.objects.Mine.__hx_ctor_evtedor_battle_entities_objects_Mine(this, def, state, id);
			}
		}
		
		/// <summary>
		/// Runs the MapObject setup first, then the mine's own fields; it draws once from the
		/// shared random sequence, so building mines changes later random values.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_entities_objects_Mine(global::evtedor.battle.entities.objects.Mine __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) {
			unchecked {
				global::evtedor.battle.entities.MapObject.__hx_ctor_evtedor_battle_entities_MapObject(__hx_this, def, state, id);
				// extId comes from the ObjectState's id and is kept apart from the runtime id
				// passed in.
				__hx_this.extId = state.id;
				// A state with health 0 produces a mine that is already spent: it never scans, and
				// init reports it destroyed.
				__hx_this.triggered = ( state.health == 0 );
				global::evtedor.battle.State.instance.random = ( ( ( ( ( ( ( global::evtedor.battle.State.instance.random * 9301 ) + 49297 ) ) & 134217727 ) )) % 233280 );
				// Staggers the first scan by 0 up to just under def.period after the current time,
				// so mines of one kind do not all scan on the same tick.
				__hx_this.nextScan = ( global::evtedor.battle.State.instance.time + ( ( ( ( global::evtedor.battle.State.instance.random * def.period ) )) / 233280 ) );
				// The Stun is given no Stunnable; the mine reads stun.endTime itself in update.
				__hx_this.stun = new global::evtedor.battle.components.Stun(((global::evtedor.battle.components.Stunnable) (null) ));
			}
		}
		
		
		/// <summary>
		/// Id copied from the ObjectState.
		/// </summary>
		public int extId;
		
		/// <summary>
		/// Set once the mine has fired, or at construction for a state with zero health; update,
		/// trigger and applyEffect all stop early when it is true.
		/// </summary>
		public bool triggered;
		
		/// <summary>
		/// Time of the next scan; update moves it forward by def.period each time it scans.
		/// </summary>
		public int nextScan;
		
		/// <summary>
		/// Stun component; while its endTime is later than the current time, update skips scanning.
		/// </summary>
		public global::evtedor.battle.components.Stun stun;
		
		/// <summary>
		/// Null until the first freeze effect arrives, then created once and reused.
		/// </summary>
		public global::evtedor.battle.effects.TemporaryEffects effects;
		
		/// <summary>
		/// After applying stat bonuses it sends ObjectDestroy for a mine that is already spent, so
		/// such a mine is reported destroyed right after being set up.
		/// </summary>
		public override void init() {
			unchecked {
				base.init();
				if (( ( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) ) && this.triggered )) {
					global::evtedor.battle.State.instance.eventHandler.ObjectDestroy(this.id);
				}
				
			}
		}
		
		/// <summary>
		/// Builds an effect instance by type: 0 is a stun, 1 is a freeze that combines a Freeze
		/// visual on this object with a stun. Any other type throws.
		/// </summary>
		public virtual global::evtedor.battle.effects.TemporaryEffectInstance createEffect(int type) {
			unchecked {
				switch (type) {
					case 0:
					{
						return new global::evtedor.battle.effects.StunEffectInstance(this.stun);
					}
					
					
					case 1:
					{
						return new global::evtedor.battle.effects.TemporaryEffectContainerInstance(new global::haxe.root.Array<object>(new object[]{(((global::evtedor.battle.effects.TemporaryEffectInstance) (new global::evtedor.battle.effects.ObjectFxTemporaryEffectInstance(this.id, global::evtedor.battle.EffectState.Freeze, global::evtedor.battle.State.instance.eventHandler)) )), (((global::evtedor.battle.effects.TemporaryEffectInstance) (new global::evtedor.battle.effects.StunEffectInstance(this.stun)) ))}));
					}
					
					
					default:
					{
						throw global::haxe.lang.HaxeException.wrap("Not implemented");
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Applies an incoming effect unless the mine has fired. Only effects with variant index 1,
		/// cast to Effect_Temporary, are handled; any other kind is ignored.
		/// </summary>
		public virtual void applyEffect(global::evtedor.battle.effects.Effect effect) {
			unchecked {
				if (this.triggered) {
					return;
				}
				
				if (( effect._hx_index == 1 )) {
					switch (((global::evtedor.battle.effects.Effect_Temporary) (effect) ).effect) {
						case 0:
						{
							// A stun extends stun until now plus the effect's duration, without
							// going through TemporaryEffects.
							this.stun.@add(( global::evtedor.battle.State.instance.time + ( (( (((global::evtedor.battle.effects.Effect_Temporary) (effect) ))) )).duration ));
							break;
						}
						
						
						case 1:
						{
							// The effect set is created on the first freeze with this mine as its
							// factory and the State's scheduler, and reused afterward.
							if (( this.effects == default(global::evtedor.battle.effects.TemporaryEffects) )) {
								this.effects = new global::evtedor.battle.effects.TemporaryEffects(((global::evtedor.battle.effects.EffectFactory) (this) ), global::evtedor.battle.State.instance.scheduler);
							}
							
							this.effects.addEffect(1, ( (( (((global::evtedor.battle.effects.Effect_Temporary) (effect) ))) )).duration);
							break;
						}
						
						
						default:
						{
							break;
						}
						
					}
					
				}
				
			}
		}
		
		/// <summary>
		/// Scan step, skipped while the mine is spent, stunned, or before nextScan.
		/// </summary>
		public override void update() {
			unchecked {
				global::evtedor.battle.entities.objects.Mine _gthis = this;
				if (( ( this.triggered || ( this.stun.endTime > global::evtedor.battle.State.instance.time ) ) || ( this.nextScan > global::evtedor.battle.State.instance.time ) )) {
					return;
				}
				
				// Adding period to nextScan instead of to the current time keeps scans on the
				// schedule set in the constructor; if update was not called for several periods,
				// the next updates scan in a row until nextScan is ahead of the time again.
				this.nextScan += this.def.period;
				int triggerRangeSq = this.def.rangeMaxSq;
				// The callback returns -1 for an attacker within triggerRangeSq and the squared
				// range otherwise; the query's int result decides what happens next.
				int attackerInRange = global::evtedor.battle.State.instance.attackers.query(this.posX, this.posY, triggerRangeSq, ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Mine_update_74__Fun(triggerRangeSq, _gthis)) ), null);
				// A positive query result ends this scan without triggering; a result of zero or
				// less triggers the mine.
				if (( attackerInRange > 0 )) {
					return;
				}
				
				this.trigger();
			}
		}
		
		/// <summary>
		/// Fires the mine once; later calls return at once.
		/// </summary>
		public virtual void trigger() {
			unchecked {
				global::evtedor.battle.entities.objects.Mine _gthis = this;
				if (this.triggered) {
					return;
				}
				
				// The flag is set before the explosion is scheduled, so scans and effects stop at
				// once and a second trigger cannot schedule a second explosion.
				this.triggered = true;
				if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
					// A target of -1 is sent with the mine's id in the ObjectTarget event.
					global::evtedor.battle.State.instance.eventHandler.ObjectTarget(this.id, - 1);
				}
				
				// The explosion happens def.shotDelay after triggering, not at the moment of
				// triggering.
				global::evtedor.battle.State.instance.scheduler.addTimeout(( global::evtedor.battle.State.instance.time + this.def.shotDelay ), ((global::haxe.lang.Function) (new global::evtedor.battle.entities.objects.Mine_trigger_96__Fun(_gthis)) ));
			}
		}
		
		
		/// <summary>
		/// Numeric field writes by hash for nextScan and extId, cast to int by truncation; other
		/// hashes go to MapObject.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 2015077392:
					{
						this.nextScan = ((int) (value) );
						return value;
					}
					
					
					case 1998747356:
					{
						this.extId = ((int) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic field writes by hash, including effects, stun and the triggered flag via
		/// Runtime.toBool.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 776725698:
					{
						this.effects = ((global::evtedor.battle.effects.TemporaryEffects) (value) );
						return value;
					}
					
					
					case 1281094970:
					{
						this.stun = ((global::evtedor.battle.components.Stun) (value) );
						return value;
					}
					
					
					case 2015077392:
					{
						this.nextScan = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1548315543:
					{
						this.triggered = global::haxe.lang.Runtime.toBool(value);
						return value;
					}
					
					
					case 1998747356:
					{
						this.extId = global::haxe.lang.Runtime.toInt(value);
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
		/// Reflection lookup: returns Closures for the mine's methods and init, and stored values
		/// for its fields.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 635393336:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "trigger", 635393336)) );
					}
					
					
					case 117802505:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "update", 117802505)) );
					}
					
					
					case 480123551:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "applyEffect", 480123551)) );
					}
					
					
					case 49846957:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "createEffect", 49846957)) );
					}
					
					
					case 776725698:
					{
						return this.effects;
					}
					
					
					case 1169898256:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "init", 1169898256)) );
					}
					
					
					case 1281094970:
					{
						return this.stun;
					}
					
					
					case 2015077392:
					{
						return this.nextScan;
					}
					
					
					case 1548315543:
					{
						return this.triggered;
					}
					
					
					case 1998747356:
					{
						return this.extId;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 2015077392:
					{
						return ((double) (this.nextScan) );
					}
					
					
					case 1998747356:
					{
						return ((double) (this.extId) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Calls methods by hash: trigger and applyEffect run directly and return null, update and
		/// init go through slowCallField.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 635393336:
					{
						this.trigger();
						break;
					}
					
					
					case 117802505:
					{
						return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
					}
					
					
					case 480123551:
					{
						this.applyEffect(((global::evtedor.battle.effects.Effect) (dynargs[0]) ));
						break;
					}
					
					
					case 49846957:
					{
						return this.createEffect(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					
					
					case 1169898256:
					{
						return global::haxe.lang.Runtime.slowCallField(this, field, dynargs);
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Appends the mine's field names before MapObject's.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("effects");
				baseArr.push("stun");
				baseArr.push("nextScan");
				baseArr.push("triggered");
				baseArr.push("extId");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
