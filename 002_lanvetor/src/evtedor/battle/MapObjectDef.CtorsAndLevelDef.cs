/*
 * Turns a map object definition, its module state and an integer state into a concrete battle
 * entity through eight three-argument function objects, and holds the per-level numbers for such
 * objects. The eight build a tesla gun, an obstacle, a flame gun (two of them), a mine, a laser
 * gun, a plain map object and a tranquilizer machine gun. Each one unpacks its arguments from
 * paired double and object slots before calling the entity constructor. MapObjectLevelDef starts
 * with placeholder values, and init has to run once after its fields are filled to scale health
 * and damage and to repair burstLength. Its switches on field hashes let the runtime read, write
 * and list fields by name.
 */
using haxe.lang;
namespace evtedor.battle{
	/**
	* <code>MapObjectDef</code>
	*/
	public class MapObjectDef_Anon_195__Fun : haxe.lang.Function {
		/// <summary>
		/// The 3 passed to the base is the argument count, matching the three values __hx_invoke3_o
		/// unpacks.
		/// </summary>
		public    MapObjectDef_Anon_195__Fun() : base(3, 0) {
		}
		
		
		/// <summary>
		/// Each argument arrives as a double slot plus an object slot. When the object slot holds
		/// Runtime.undefined, the value was passed in the double slot; otherwise the object slot
		/// carries it. For the definition and module state, the double is boxed and then cast, and
		/// that cast throws for these reference types, so callers must pass them in the object
		/// slot.
		/// </summary>
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			// The state comes from Runtime.toInt on the object slot, or from a truncating cast of
			// the double, so 3.7 becomes 3.
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			// The constructor receives definition, module state and state, the reverse of the
			// unpacking order above; the unpacking order has no effect on the result.
			return new evtedor.battle.entities.objects.TeslaGun(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_195__Fun __hx_current;
	}
	/// <summary>
	/// Unpacks its arguments exactly like the tesla gun function; only the constructed type
	/// differs.
	/// </summary>
	public class MapObjectDef_Anon_196__Fun : haxe.lang.Function {
		public    MapObjectDef_Anon_196__Fun() : base(3, 0) {
		}
		
		
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			// Obstacle lives in evtedor.battle.entities, not in the objects subpackage like the guns
			// and the mine.
			return new evtedor.battle.entities.Obstacle(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_196__Fun __hx_current;
	}
	/// <summary>
	/// Builds a FlameGun, as MapObjectDef_Anon_202__Fun below also does, so the two give the same
	/// kind of entity.
	/// </summary>
	public class MapObjectDef_Anon_200__Fun : haxe.lang.Function {
		public    MapObjectDef_Anon_200__Fun() : base(3, 0) {
		}
		
		
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			return new evtedor.battle.entities.objects.FlameGun(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_200__Fun __hx_current;
	}
	/// <summary>
	/// Same unpacking as above; the result is a Mine.
	/// </summary>
	public class MapObjectDef_Anon_197__Fun : haxe.lang.Function {
		public    MapObjectDef_Anon_197__Fun() : base(3, 0) {
		}
		
		
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			return new evtedor.battle.entities.objects.Mine(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_197__Fun __hx_current;
	}
	/// <summary>
	/// Same unpacking as above; the result is a LaserGun.
	/// </summary>
	public class MapObjectDef_Anon_198__Fun : haxe.lang.Function {
		public    MapObjectDef_Anon_198__Fun() : base(3, 0) {
		}
		
		
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			return new evtedor.battle.entities.objects.LaserGun(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_198__Fun __hx_current;
	}
	public class MapObjectDef_Anon_199__Fun : haxe.lang.Function {
		public    MapObjectDef_Anon_199__Fun() : base(3, 0) {
		}
		
		
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			// Builds the base MapObject rather than one of the specialised subclasses.
			return new evtedor.battle.entities.MapObject(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_199__Fun __hx_current;
	}
	/// <summary>
	/// Same unpacking as above; the result is a TranquilizerMachineGun.
	/// </summary>
	public class MapObjectDef_Anon_201__Fun : haxe.lang.Function {
		public    MapObjectDef_Anon_201__Fun() : base(3, 0) {
		}
		
		
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			return new evtedor.battle.entities.objects.TranquilizerMachineGun(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_201__Fun __hx_current;
	}
	/// <summary>
	/// A second FlameGun builder, with a body identical to MapObjectDef_Anon_200__Fun.
	/// </summary>
	public class MapObjectDef_Anon_202__Fun : haxe.lang.Function {
		public    MapObjectDef_Anon_202__Fun() : base(3, 0) {
		}
		
		
		public override   object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			int state = ( (__fn_dyn3 == haxe.lang.Runtime.undefined) ? (( int )(__fn_float3) ) : global::haxe.lang.Runtime.toInt(__fn_dyn3) );
			evtedor.battle.ObjectState moduleData = ( (__fn_dyn2 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.ObjectState )(( object )(__fn_float2) )) : (( evtedor.battle.ObjectState )(__fn_dyn2) ) );
			evtedor.battle.MapObjectDef def = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( evtedor.battle.MapObjectDef )(( object )(__fn_float1) )) : (( evtedor.battle.MapObjectDef )(__fn_dyn1) ) );
			return new evtedor.battle.entities.objects.FlameGun(((evtedor.battle.MapObjectDef) (def) ), ((evtedor.battle.ObjectState) (moduleData) ), state);
		}
		
		
		public static   MapObjectDef_Anon_202__Fun __hx_current;
	}
	/// <summary>
	/// Numeric and prefab settings for one level of a map object, filled by field name through the
	/// setters below and then finalised by init.
	/// </summary>
	public class MapObjectLevelDef : haxe.lang.HxObject {
		/// <summary>
		/// This path skips __hx_ctor_evtedor_battle_MapObjectLevelDef, so all four ints start at 0
		/// instead of the -1 and 1 defaults, and prefab and states stay null; init still raises
		/// burstLength to 1.
		/// </summary>
		public    MapObjectLevelDef(haxe.lang.EmptyObject empty) {
		}
		
		
		public    MapObjectLevelDef() {
			evtedor.battle.MapObjectLevelDef.__hx_ctor_evtedor_battle_MapObjectLevelDef(this);
		}
		
		
		/// <summary>
		/// -1 marks health, damage and duration as not given, and burstLength starts at one shot.
		/// </summary>
		protected static   void __hx_ctor_evtedor_battle_MapObjectLevelDef(evtedor.battle.MapObjectLevelDef __hx_this) {
			{
				__hx_this.burstLength = 1;
				__hx_this.duration = -1;
				__hx_this.damage = -1;
				__hx_this.health = -1;
			}
		}
		
		
		public  string prefab;
		
		/// <summary>
		/// Written only through __hx_setField, whose direct cast accepts a haxe.ds.StringMap or
		/// null.
		/// </summary>
		public  haxe.ds.StringMap states;
		
		public  int health;
		
		public  int damage;
		
		public  int duration;
		
		public  int burstLength;
		
		/// <summary>
		/// Multiplies health and damage by 100, so health 5 becomes 500, while an unset -1 becomes
		/// -100; duration is not scaled. A second call would scale by 10000 in total, so call it
		/// once, after every field is set.
		/// </summary>
		public virtual   void init() {
			this.health *= 100;
			this.damage *= 100;
			// A burst length of zero or less falls back to 1, so both 0 and -2 end up as 1.
			if (( this.burstLength <= 0 )) {
				this.burstLength = 1;
			}
		}
		
		
		/// <summary>
		/// Numeric setter for the four int fields. The (int) cast truncates toward zero, so 2.9
		/// stores 2 and -2.9 stores -2, yet the original double is what comes back. prefab and
		/// states have no numeric form and fall through to the base.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 501518447:
				{
					this.damage = ((int) (value) );
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = ((int) (value) );
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = ((int) (value) );
					return value;
				}
				
				
				case 61716134:
				{
					this.burstLength = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Boxed-value setter covering all six fields. Ints go through Runtime.toInt and prefab
		/// through Runtime.toString, while states is cast directly; the value returned is the one
		/// passed in, not the converted one.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 100391234:
				{
					this.states = ((haxe.ds.StringMap) (value) );
					return value;
				}
				
				
				case 783733380:
				{
					this.prefab = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 501518447:
				{
					this.damage = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 2097555612:
				{
					this.health = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 344854356:
				{
					this.duration = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 61716134:
				{
					this.burstLength = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// The int fields come back boxed. Asking for init returns a Closure bound to this
		/// instance, so the runtime can call it later without going through __hx_invokeField.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 100391234:
				{
					return this.states;
				}
				
				
				case 783733380:
				{
					return this.prefab;
				}
				
				
				case 1169898256:
				{
					return new haxe.lang.Closure(this, "init", 1169898256);
				}
				
				
				case 501518447:
				{
					return this.damage;
				}
				
				
				case 2097555612:
				{
					return this.health;
				}
				
				
				case 344854356:
				{
					return this.duration;
				}
				
				
				case 61716134:
				{
					return this.burstLength;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Double getter for the same four int fields; widening an int to double is exact.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 501518447:
				{
					return ((double) (this.damage) );
				}
				
				
				case 2097555612:
				{
					return ((double) (this.health) );
				}
				
				
				case 344854356:
				{
					return ((double) (this.duration) );
				}
				
				
				case 61716134:
				{
					return ((double) (this.burstLength) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Runs init when that hash is named and returns null because init returns nothing; dynargs
		/// is not read for it.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1169898256:
				{
					this.init();
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Appends this class's six field names before the base's; init is a method and is not
		/// listed.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("burstLength");
			baseArr.push("duration");
			baseArr.push("damage");
			baseArr.push("health");
			baseArr.push("states");
			baseArr.push("prefab");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
