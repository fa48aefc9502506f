/*
 * Models a placed map object: the constructor turns tile coordinates from an ObjectState into
 * pixel-scaled positions, two bounding boxes and a fresh stats record, then reports the creation
 * to the battle's event handler if one is set. Positions here are eight times the state's
 * coordinates, and values sent to the event handler are divided by eight again. init must be
 * called after construction, since only it applies the definition's level bonuses to stats. The
 * remaining methods let the Haxe runtime read, write, list and invoke members by field-name hash,
 * falling back to Entity for names this class does not own.
 */
using System;
using haxe.root;

namespace evtedor.battle.entities {
	public class MapObject : global::evtedor.battle.entities.Entity {
		/// <summary>
		/// Constructor that takes the runtime's empty marker: its body sets nothing, so def, stats
		/// and the bounds keep their defaults until something assigns them.
		/// </summary>
		public MapObject(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public MapObject(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.MapObject.__hx_ctor_evtedor_battle_entities_MapObject(this, def, state, id);
			}
		}
		
		/// <summary>
		/// Does the real construction; Mine's constructor calls it first, so def, bounds and stats
		/// are set before subclass code runs. The Entity step goes first and receives only the id.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_entities_MapObject(global::evtedor.battle.entities.MapObject __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) {
			unchecked {
				global::evtedor.battle.entities.Entity.__hx_ctor_evtedor_battle_entities_Entity(__hx_this, id);
				__hx_this.def = def;
				// Half of the definition's size, by integer division: a size of 16 gives 8, and an
				// odd size of 5 gives 2, so the box spans 4.
				int size = ( def.size / 2 );
				// The centre sits half a size in from the tile corner: state.x 3 and def.size 16
				// give posX 3 * 8 + 8 = 32.
				__hx_this.posX = ( state.x * 8 ) + size;
				__hx_this.posY = ( state.y * 8 ) + size;
				__hx_this.size = size;
				__hx_this.level = state.level;
				__hx_this.stateId = state.state;
				// The outer box runs from the tile corner to corner plus twice size: with posX 32
				// and size 8, extMinX is 24 and extMaxX is 40.
				__hx_this.extMinX = __hx_this.posX - size;
				__hx_this.extMinY = __hx_this.posY - size;
				__hx_this.extMaxX = __hx_this.posX + size;
				__hx_this.extMaxY = __hx_this.posY + size;
				// The inner box is inset by 4 on each side, giving 28 and 36 in the example above;
				// when size is below 4 minX ends up larger than maxX.
				__hx_this.minX = __hx_this.extMinX + 4;
				__hx_this.minY = __hx_this.extMinY + 4;
				__hx_this.maxX = __hx_this.extMaxX - 4;
				__hx_this.maxY = __hx_this.extMaxY - 4;
				// Stats start empty here; level bonuses are added only when init runs.
				__hx_this.stats = new global::evtedor.battle.MapObjectStats();
				// The position reported is the outer corner in tile units: extMinX 24 / 8 gives
				// 3.0, which is state.x again, because extMinX equals state.x * 8 for any size.
				if (( global::evtedor.battle.State.instance.eventHandler != default(global::evtedor.battle.IEventHandler) )) {
					global::evtedor.battle.State.instance.eventHandler.ObjectCreate(def.defId, id, __hx_this.level, __hx_this.stateId, new global::evtedor.battle.Vec2f((( __hx_this.extMinX / ((double)(8) )) ), (( __hx_this.extMinY / ((double)(8) )) )));
				}
				
			}
		}
		
		
		/// <summary>
		/// Definition the object was built from; init, the bounds and the subclasses read size,
		/// ranges, periods and damage values from it.
		/// </summary>
		public global::evtedor.battle.MapObjectDef def;
		
		/// <summary>
		/// Half-extent of the object in scaled units, not its full width.
		/// </summary>
		public int size;
		
		/// <summary>
		/// Level from the state; init passes it with def to stats.applyBonus.
		/// </summary>
		public int level;
		
		/// <summary>
		/// State string copied from the ObjectState and sent with the creation event.
		/// </summary>
		public string stateId;
		
		/// <summary>
		/// Inner bounds, inset 4 from the outer box on each side.
		/// </summary>
		public int minX;
		
		public int minY;
		
		public int maxX;
		
		public int maxY;
		
		/// <summary>
		/// Outer bounds, centre plus or minus size; the lower corner equals the state's coordinates
		/// times 8.
		/// </summary>
		public int extMinX;
		
		public int extMinY;
		
		public int extMaxX;
		
		public int extMaxY;
		
		/// <summary>
		/// Stats record created empty in the constructor; subclasses read values such as damage and
		/// duration from it.
		/// </summary>
		public global::evtedor.battle.MapObjectStats stats;
		
		/// <summary>
		/// Must run after construction to apply def's bonuses for the object's level to stats;
		/// overriding classes call this first.
		/// </summary>
		public virtual void init() {
			unchecked {
				this.stats.applyBonus(this.def, this.level);
			}
		}
		
		
		/// <summary>
		/// Sets a numeric field chosen by its name hash; the double is cast to int, which truncates
		/// toward zero, so 3.9 stores 3 and -3.9 stores -3. Hashes not listed go to Entity.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1618338422:
					{
						this.extMaxY = ((int) (value) );
						return value;
					}
					
					
					case 1618338421:
					{
						this.extMaxX = ((int) (value) );
						return value;
					}
					
					
					case 1618734024:
					{
						this.extMinY = ((int) (value) );
						return value;
					}
					
					
					case 1618734023:
					{
						this.extMinX = ((int) (value) );
						return value;
					}
					
					
					case 1213613365:
					{
						this.maxY = ((int) (value) );
						return value;
					}
					
					
					case 1213613364:
					{
						this.maxX = ((int) (value) );
						return value;
					}
					
					
					case 1214008967:
					{
						this.minY = ((int) (value) );
						return value;
					}
					
					
					case 1214008966:
					{
						this.minX = ((int) (value) );
						return value;
					}
					
					
					case 1919096196:
					{
						this.level = ((int) (value) );
						return value;
					}
					
					
					case 1280549057:
					{
						this.size = ((int) (value) );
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
		/// Sets any field by hash from a boxed value, including the object fields def and stats and
		/// the string stateId; numbers are converted with Runtime.toInt. The value passed in is
		/// returned as given.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 67859999:
					{
						this.stats = ((global::evtedor.battle.MapObjectStats) (value) );
						return value;
					}
					
					
					case 1618338422:
					{
						this.extMaxY = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1618338421:
					{
						this.extMaxX = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1618734024:
					{
						this.extMinY = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1618734023:
					{
						this.extMinX = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1213613365:
					{
						this.maxY = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1213613364:
					{
						this.maxX = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1214008967:
					{
						this.minY = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1214008966:
					{
						this.minX = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 912399436:
					{
						this.stateId = global::haxe.lang.Runtime.toString(value);
						return value;
					}
					
					
					case 1919096196:
					{
						this.level = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 1280549057:
					{
						this.size = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					
					case 4995525:
					{
						this.def = ((global::evtedor.battle.MapObjectDef) (value) );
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
		/// Reads a field by hash: the init hash returns a new Closure bound to this object, the
		/// others return the stored value boxed.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1169898256:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "init", 1169898256)) );
					}
					
					
					case 67859999:
					{
						return this.stats;
					}
					
					
					case 1618338422:
					{
						return this.extMaxY;
					}
					
					
					case 1618338421:
					{
						return this.extMaxX;
					}
					
					
					case 1618734024:
					{
						return this.extMinY;
					}
					
					
					case 1618734023:
					{
						return this.extMinX;
					}
					
					
					case 1213613365:
					{
						return this.maxY;
					}
					
					
					case 1213613364:
					{
						return this.maxX;
					}
					
					
					case 1214008967:
					{
						return this.minY;
					}
					
					
					case 1214008966:
					{
						return this.minX;
					}
					
					
					case 912399436:
					{
						return this.stateId;
					}
					
					
					case 1919096196:
					{
						return this.level;
					}
					
					
					case 1280549057:
					{
						return this.size;
					}
					
					
					case 4995525:
					{
						return this.def;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Numeric read path: returns the listed int fields as doubles and passes any other hash to
		/// Entity.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1618338422:
					{
						return ((double) (this.extMaxY) );
					}
					
					
					case 1618338421:
					{
						return ((double) (this.extMaxX) );
					}
					
					
					case 1618734024:
					{
						return ((double) (this.extMinY) );
					}
					
					
					case 1618734023:
					{
						return ((double) (this.extMinX) );
					}
					
					
					case 1213613365:
					{
						return ((double) (this.maxY) );
					}
					
					
					case 1213613364:
					{
						return ((double) (this.maxX) );
					}
					
					
					case 1214008967:
					{
						return ((double) (this.minY) );
					}
					
					
					case 1214008966:
					{
						return ((double) (this.minX) );
					}
					
					
					case 1919096196:
					{
						return ((double) (this.level) );
					}
					
					
					case 1280549057:
					{
						return ((double) (this.size) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Calls a method by hash; init is run directly and null is returned, other names go to
		/// Entity.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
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
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Appends this class's field names, then lets Entity append its own to the same array.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				baseArr.push("stats");
				baseArr.push("extMaxY");
				baseArr.push("extMaxX");
				baseArr.push("extMinY");
				baseArr.push("extMinX");
				baseArr.push("maxY");
				baseArr.push("maxX");
				baseArr.push("minY");
				baseArr.push("minX");
				baseArr.push("stateId");
				baseArr.push("level");
				baseArr.push("size");
				baseArr.push("def");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
