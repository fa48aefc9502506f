/*
 * Tracks when a stun ends and notifies a handler when one starts. add extends endTime by comparing
 * against the shared battle clock State.instance.time, and calls enterStun only when no stun was
 * active before the call.
 */
using haxe.lang;
namespace evtedor.battle.components
{
	public class Stun : global::haxe.lang.HxObject
	{
		public Stun(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public Stun(evtedor.battle.components.Stunnable handler)
		{
			global::evtedor.battle.components.Stun.__hx_ctor_evtedor_battle_components_Stun(this, handler);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_components_Stun(evtedor.battle.components.Stun __hx_this, evtedor.battle.components.Stunnable handler)
		{
			// With endTime 0 the unit counts as not stunned for any clock value of 0 or above,
			// because the active test is endTime > time.
			__hx_this.endTime = 0;
			__hx_this.hadler = handler;
		}
		
		
		public int endTime;
		
		/// <summary>
		/// Receiver of enterStun. It may be null, in which case add only updates endTime.
		/// </summary>
		public evtedor.battle.components.Stunnable hadler;
		
		/// <summary>
		/// Overlapping stuns merge by keeping the later end, so a shorter add never cuts a stun
		/// short. Example: at time 100 with endTime 150, add(120) keeps 150 and sends no event;
		/// after expiry, add(200) sets 200 and calls enterStun.
		/// </summary>
		public virtual void add(int endTime)
		{
			// Read before endTime changes, so the handler fires only on the change from not
			// stunned. It fires even when the new endTime is not after the current time: at time
			// 100 with endTime 0, add(50) still calls enterStun.
			bool prev = ( this.endTime > evtedor.battle.State.instance.time );
			if (( endTime > this.endTime )) 
			{
				this.endTime = endTime;
			}
			
			if (( prev == false )) 
			{
				if (( this.hadler != default(evtedor.battle.components.Stunnable) )) 
				{
					this.hadler.enterStun();
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reflection accessors: endTime can be read and set by hash in both numeric and object
		/// forms, hadler only through the object forms.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double @value, bool handleProperties)
		{
			switch (hash)
			{
				case 790726024:
				{
					this.endTime = ((int) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 790726024:
				{
					this.endTime = ((int) (global::haxe.lang.Runtime.toInt(@value)) );
					return @value;
				}
				
				
				case 828861806:
				{
					this.hadler = ((global::evtedor.battle.components.Stunnable) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 790726024:
				{
					return this.endTime;
				}
				
				
				case 828861806:
				{
					return this.hadler;
				}
				
				
				case 4846113:
				{
					return new global::haxe.lang.Closure(this, "add", 4846113);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			switch (hash)
			{
				case 790726024:
				{
					return ((double) (this.endTime) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// add is the only method exposed for dynamic calls, and it yields null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 4846113:
				{
					this.add(global::haxe.lang.Runtime.toInt(dynargs[0]));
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
		/// Reports hadler and endTime, then the base class field names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("hadler");
			baseArr.push("endTime");
			base.__hx_getFields(baseArr);
		}
		
	}
}
