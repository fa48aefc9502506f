using System;

namespace evtedor.battle {
	public class Vec2f  : global::haxe.lang.HxObject {
		public Vec2f(global::haxe.lang.EmptyObject empty)
		{
		}
		
		/// <summary>
		/// Both arguments are boxed values, so an int such as 3 is stored as 3.0.
		/// </summary>
		public Vec2f(object _x, object _y)
		{
			evtedor.battle.Vec2f.__hx_ctor_evtedor_battle_Vec2f(this, _x, _y);
		}
		
		protected static void __hx_ctor_evtedor_battle_Vec2f(evtedor.battle.Vec2f __hx_this, object _x, object _y)
		{
			// x and y are set from their own arguments independently, so the order of the two
			// assignments does not matter.
			__hx_this.x = global::haxe.lang.Runtime.toDouble(_x);
			__hx_this.y = global::haxe.lang.Runtime.toDouble(_y);
		}
		public double x;
		public double y;
		
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			switch (hash) {
				case 121:
				{
					this.y = value;
					return value;
				}
				
				
				case 120:
				{
					this.x = value;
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
				case 121:
				{
					this.y = global::haxe.lang.Runtime.toDouble(value);
					return value;
				}
				
				
				case 120:
				{
					this.x = global::haxe.lang.Runtime.toDouble(value);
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
				case 121:
				{
					return this.y;
				}
				
				
				case 120:
				{
					return this.x;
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
				case 121:
				{
					return this.y;
				}
				
				
				case 120:
				{
					return this.x;
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Appends this class's field names before the base class adds its own, so reflection lists
		/// y and x first.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("y");
			baseArr.push("x");
			base.__hx_getFields(baseArr);
		}
	}
}
