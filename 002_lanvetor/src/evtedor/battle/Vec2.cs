using System;
namespace evtedor.battle{
	public class Vec2 : global::haxe.lang.HxObject {
		/// <summary>
		/// Leaves x and y at 0.
		/// </summary>
		public Vec2(global::haxe.lang.EmptyObject empty) {
		}
		public Vec2(int _x, int _y) {
			unchecked {
				global::evtedor.battle.Vec2.__hx_ctor_evtedor_battle_Vec2(this, _x, _y);
			}
		}
		/// <summary>
		/// Copies _x into x and _y into y.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_Vec2(global::evtedor.battle.Vec2 __hx_this, int _x, int _y) {
			unchecked {
				__hx_this.x = _x;
				__hx_this.y = _y;
			}
		}
		public int x;
		public int y;
		/// <summary>
		/// Fractional input is truncated: 1.9 stores 1, and 1.9 is returned.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 121:
					{
						this.y = ((int) (value) );
						return value;
					}
					
					
					case 120:
					{
						this.x = ((int) (value) );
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
		/// Converts the value with Runtime.toInt and returns the argument as passed.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 121:
					{
						this.y = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 120:
					{
						this.x = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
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
		}
		
		
		/// <summary>
		/// Both coordinates widen to double exactly.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 121:
					{
						return ((double) (this.y) );
					}
					
					
					case 120:
					{
						return ((double) (this.x) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Pushes y, then x, followed by the base's names.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("y");
				baseArr.push("x");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
