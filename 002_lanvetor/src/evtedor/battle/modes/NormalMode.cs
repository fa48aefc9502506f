/*
 * Implements the default battle rules as a timer and a counter. start is -1 until the first
 * executed action, or until updates reach 40,000 time units with no action. From then on, update
 * ends the battle as a loss once 240,000 units have passed. squadKilled counts lost squads and
 * ends the battle as a loss when the count equals the squad count in State.instance, while
 * hqDestroyed wins at once. battleEnding reports the result of chainDestroyBuildings on a victory
 * and 0 otherwise.
 */
using System;

namespace evtedor.battle.modes {
	public class NormalMode  : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, global::evtedor.battle.modes.Mode {
		
		public NormalMode(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public NormalMode()
		{
			evtedor.battle.modes.NormalMode.__hx_ctor_evtedor_battle_modes_NormalMode(this);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_modes_NormalMode(evtedor.battle.modes.NormalMode __hx_this)
		{
			// -1 marks the timer as not started; executingAction, updating and update all test
			// start against zero.
			__hx_this.start = -1;
			__hx_this.squadsDone = 0;
		}
		
		
		public virtual int getStartTime()
		{
			return start;
		}
		
		
		public virtual void executingAction(int time)
		{
			// Only the first action sets the start; later actions leave it unchanged.
			if (start < 0) {
				start = time;
			}
		}
		
		
		public virtual void updating(int till)
		{
			// Limits how late the timer can start: if nothing was executed by 40,000, the timer
			// starts at 40,000 even when till is larger, such as 55,000.
			if (start < 0 && till >= 40 * 1000) {
				start = 40 * 1000;
			}
		}
		
		
		public virtual void update(int time)
		{
			// With start 12,000 the loss fires at any time from 252,000; with start forced to
			// 40,000 it fires from 280,000.
			if (start >= 0 && time - start >= 240 * 1000) {
				State.instance.endBattle(false);
			}
		}
		
		
		public virtual void squadKilled()
		{
			squadsDone++;
			// The test is equality, so the loss fires on the call that makes squadsDone reach the
			// squad count, for example the third kill when there are three squads.
			if (State.instance.squads.length == squadsDone) {
				State.instance.endBattle(false);
			}
		}
		
		
		public virtual void hqDestroyed()
		{
			State.instance.winBattle();
		}
		
		
		public virtual int battleEnding(bool victory)
		{
			// A loss never triggers chainDestroyBuildings and always reports 0.
			if (victory) {
				return State.instance.chainDestroyBuildings();
			} else {
				return 0;
			}
		}
		
		
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			switch (hash) {
				case 1136607643:
				{
					this.squadsDone = ((int) (value) );
					return value;
				}
				
				
				case 67859554:
				{
					this.start = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			switch (hash) {
				case 1136607643:
				{
					this.squadsDone = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 67859554:
				{
					this.start = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash) {
				case 1863161663:
				{
					return new global::haxe.lang.Closure(this, "battleEnding", 1863161663);
				}
				
				
				case 1362400144:
				{
					return new global::haxe.lang.Closure(this, "hqDestroyed", 1362400144);
				}
				
				
				case 1361708503:
				{
					return new global::haxe.lang.Closure(this, "squadKilled", 1361708503);
				}
				
				
				case 117802505:
				{
					return new global::haxe.lang.Closure(this, "update", 117802505);
				}
				
				
				case 2013086598:
				{
					return new global::haxe.lang.Closure(this, "updating", 2013086598);
				}
				
				
				case 546434056:
				{
					return new global::haxe.lang.Closure(this, "executingAction", 546434056);
				}
				
				
				case 356966937:
				{
					return new global::haxe.lang.Closure(this, "getStartTime", 356966937);
				}
				
				
				case 1136607643:
				{
					return this.squadsDone;
				}
				
				
				case 67859554:
				{
					return this.start;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			switch (hash) {
				case 1136607643:
				{
					return ((double) (this.squadsDone) );
				}
				
				
				case 67859554:
				{
					return ((double) (this.start) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash) {
				case 1863161663:
				{
					return this.battleEnding(global::haxe.lang.Runtime.toBool(dynargs[0]));
				}
				
				
				case 1362400144:
				{
					this.hqDestroyed();
					break;
				}
				
				
				case 1361708503:
				{
					this.squadKilled();
					break;
				}
				
				
				case 117802505:
				{
					this.update(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 2013086598:
				{
					this.updating(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 546434056:
				{
					this.executingAction(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
					break;
				}
				
				
				case 356966937:
				{
					return this.getStartTime();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("squadsDone");
			baseArr.push("start");
			base.__hx_getFields(baseArr);
		}
		
		/// <summary>
		/// Timer origin in the same units as time and till; -1 until it is set.
		/// </summary>
		public int start;
		
		/// <summary>
		/// Squads killed so far; no method in this class resets it.
		/// </summary>
		public int squadsDone;
		
	}
}
