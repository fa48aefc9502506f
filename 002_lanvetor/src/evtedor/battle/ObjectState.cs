/*
 * Mutable record for one map object: a numeric id, a def string, a level, a state string, grid
 * coordinates and health. The only ordinary constructor takes all seven values, so no field has a
 * built-in default. Reflective access by hash has two paths. The double path covers the five int
 * fields. The object path also covers the two strings, def and state. A hash that no switch
 * matches goes to the base class.
 */
namespace evtedor.battle {
	using System;
	public class ObjectState : global::haxe.lang.HxObject {
		/// <summary>
		/// Skips the initialiser, so the ints stay 0 and def and state stay null until they are
		/// set.
		/// </summary>
		public ObjectState(global::haxe.lang.EmptyObject empty) {
		}
		/// <summary>
		/// The arguments are in order id, def, level, state, x, y, health, which is not the field
		/// declaration order. Two ints or two strings swapped by mistake still compile.
		/// </summary>
		public ObjectState(int id, string def, int level, string state, int x, int y, int health) {
			unchecked {
				global::evtedor.battle.ObjectState.__hx_ctor_evtedor_battle_ObjectState(this, id, def, level, state, x, y, health);
			}
		}
		/// <summary>
		/// A straight copy of every argument with no checks: new ObjectState(4, d, 2, s, 10, 3, 0)
		/// stores health 0 and x 10, y 3 unchanged. Ranges are not enforced.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_ObjectState(global::evtedor.battle.ObjectState __hx_this, int id, string def, int level, string state, int x, int y, int health) {
			__hx_this.id = id;
			__hx_this.def = def;
			__hx_this.level = level;
			__hx_this.state = state;
			__hx_this.x = x;
			__hx_this.y = y;
			__hx_this.health = health;
		}
		public string def;
		public int level;
		public string state;
		public int health;
		public int id;
		public int x;
		public int y;
		/// <summary>
		/// A double is truncated toward zero on storing: x = 10.9 gives 10, and -0.5 gives 0.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 121:
					{
						this.y = ((int) (@value) );
						return @value;
					}
					
					case 120:
					{
						this.x = ((int) (@value) );
						return @value;
					}
					
					case 23515:
					{
						this.id = ((int) (@value) );
						return @value;
					}
					
					case 2097555612:
					{
						this.health = ((int) (@value) );
						return @value;
					}
					
					case 1919096196:
					{
						this.level = ((int) (@value) );
						return @value;
					}
					
					default:
					{
						return base.__hx_setField_f(@field, hash, @value, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Strings go through Runtime.toString and ints through Runtime.toInt. The original value
		/// is returned, not the converted one.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 121:
					{
						this.y = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 120:
					{
						this.x = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 23515:
					{
						this.id = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 2097555612:
					{
						this.health = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 67859985:
					{
						this.state = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					case 1919096196:
					{
						this.level = global::haxe.lang.Runtime.toInt(@value);
						return @value;
					}
					
					case 4995525:
					{
						this.def = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					default:
					{
						return base.__hx_setField(@field, hash, @value, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Ints come back boxed, and def and state come back as the stored strings.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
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
					
					case 23515:
					{
						return this.id;
					}
					
					case 2097555612:
					{
						return this.health;
					}
					
					case 67859985:
					{
						return this.state;
					}
					
					case 1919096196:
					{
						return this.level;
					}
					
					case 4995525:
					{
						return this.def;
					}
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Asking for state or def here falls through to the base, because only the five ints are
		/// numeric.
		/// </summary>
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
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
					
					case 23515:
					{
						return ((double) (this.id) );
					}
					
					case 2097555612:
					{
						return ((double) (this.health) );
					}
					
					case 1919096196:
					{
						return ((double) (this.level) );
					}
					
					default:
					{
						return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
					}
					
				}
			}
		}
		/// <summary>
		/// Pushes the seven field names, then lets the base class append its own after them.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("y");
			baseArr.push("x");
			baseArr.push("id");
			baseArr.push("health");
			baseArr.push("state");
			baseArr.push("level");
			baseArr.push("def");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}
}
