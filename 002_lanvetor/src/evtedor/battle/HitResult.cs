/*
 * Holds one hit outcome: a hit flag plus two integers, dt and dr, and two shared static instances
 * that both carry dt 0 and dr 1 and differ only in hit. The public constructor calls a static
 * helper, so the empty-object constructor can skip field setup. The __hx_ overrides let the Haxe
 * runtime read and write the three fields by name hash, and any other field goes to the base
 * class.
 */
using System;

namespace evtedor.battle {
	public class HitResult   : global::haxe.lang.HxObject {
		
		public HitResult(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public HitResult(int t, int r, object hit)
		{
			evtedor.battle.HitResult.__hx_ctor_evtedor_battle_HitResult(this, t, r, hit);
		}
		
		
		static HitResult()
		{
			// These two are single shared objects, so a write to their fields through any
			// reference changes them for every user.
			global::evtedor.battle.HitResult.@failed = new global::evtedor.battle.HitResult(0, 1, false);
			global::evtedor.battle.HitResult.inside = new global::evtedor.battle.HitResult(0, 1, true);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_HitResult(evtedor.battle.HitResult __hx_this, int t, int r, object hit)
		{
			// A null hit counts as true, so new HitResult(3, 2, null) is a hit with dt 3 and dr 2.
			__hx_this.hit = ( (hit == null) ? (true) : (global::haxe.lang.Runtime.toBool(hit)) );
			__hx_this.dt = t;
			__hx_this.dr = r;
		}
		
		public static global::evtedor.battle.HitResult @failed;
		
		public static global::evtedor.battle.HitResult inside;
		
		public bool hit;
		
		public int dt;
		
		public int dr;
		
		/// <summary>
		/// Only dr and dt have cases on this float path; a float write to hit finds no case here
		/// and goes to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			switch (hash) {
				case 22414:
				{
					// The cast truncates toward zero, so a value of 2.9 stores 2.
					this.dr = ((int) (value) );
					return value;
				}
				
				
				case 22416:
				{
					this.dt = ((int) (value) );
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
				case 22414:
				{
					this.dr = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 22416:
				{
					this.dt = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 5195347:
				{
					this.hit = global::haxe.lang.Runtime.toBool(value);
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
				case 22414:
				{
					return this.dr;
				}
				
				
				case 22416:
				{
					return this.dt;
				}
				
				
				case 5195347:
				{
					return this.hit;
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
				case 22414:
				{
					return ((double) (this.dr) );
				}
				
				
				case 22416:
				{
					return ((double) (this.dt) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("dr");
			baseArr.push("dt");
			baseArr.push("hit");
			base.__hx_getFields(baseArr);
		}
	}
}
