/*
 * Drives a battle marker that sends a squad's attackers either toward a picked target or toward a
 * map point, and keeps a visual effect alive while anything still refers to the marker. deploy and
 * flare both go through createFlare. createFlare first looks for the closest defender unit within
 * squared distance 256 of the point. If none qualifies, it takes a live building whose extents
 * contain the point. It then links the new marker to that target, to the squad and to each
 * eligible attacker. Each link takes one reference through addRef: the first reference starts the
 * effect through the event handler, and dropping to zero stops it. flare also schedules abort
 * after the action's duration, which releases the target, the squad slot and the living units.
 */
using System;

namespace evtedor.battle {
	/// <summary>
	/// Instances are shared: Squad.flare, Unit.targetFlare and the target entity (through addFlare)
	/// can all point at one, and refs counts the links this code takes through addRef.
	/// </summary>
	public class Flare : haxe.lang.HxObject {
		/// <summary>
		/// Leaves every field at its C# default, so units is null and fxId is 0 rather than -1;
		/// only the parameterless constructor runs the initialiser below.
		/// </summary>
		public Flare(haxe.lang.EmptyObject empty) {
		}
		
		
		public Flare() {
			global::evtedor.battle.Flare.__hx_ctor_evtedor_battle_Flare(this);
		}
		
		
		/// <summary>
		/// fxId starts at -1 so that the first addRef that finds an event handler knows no effect
		/// id has been handed out yet; refs starts at 0 and units starts empty.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_Flare(global::evtedor.battle.Flare __hx_this) {
			__hx_this.refs = 0;
			__hx_this.units = new global::haxe.root.Array();
			__hx_this.target = default(global::evtedor.battle.entities.Entity);
			__hx_this.fxId = -1;
		}
		
		
		/// <summary>
		/// Effect id taken from State.nextFxId, assigned by addRef and not reset here; remRef calls
		/// StopFX only while it is non-negative.
		/// </summary>
		public int fxId;
		
		public string fxName;
		
		public global::evtedor.battle.actions.Action fxAction;
		
		/// <summary>
		/// Map coordinates of the marker; addRef sends them to the effect divided by 8.
		/// </summary>
		public int posX;
		
		public int posY;
		
		public global::evtedor.battle.Squad squad;
		
		/// <summary>
		/// Spread passed to orderTargetPos; createFlare sets it only when no target was found, so a
		/// targeted marker keeps 0.
		/// </summary>
		public int spread;
		
		public global::evtedor.battle.entities.Entity target;
		
		public global::haxe.root.Array units;
		
		/// <summary>
		/// Holder count: one for the target, one while the squad's flare slot points here, and one
		/// per unit whose targetFlare is this marker. The step from 0 to 1 starts the effect;
		/// reaching 0 or below stops it.
		/// </summary>
		public int refs;
		
		/// <summary>
		/// Places the squad's marker using the shared deployMark action; unlike flare, this method
		/// schedules no abort for it.
		/// </summary>
		public static void deploy(int posX, int posY, int squadId, int spread) {
			object tmp = ((global::haxe.ds.StringMap) (((object) (State.instance.actions))) ).@get("deployMark");
			global::evtedor.battle.actions.Action a = ((global::evtedor.battle.actions.Action) (tmp) );
			bool tmp1 = (a == default(global::evtedor.battle.actions.Action));
			// A missing action throws here, so no marker is ever created with a null fxAction.
			if (tmp1) {
				throw haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("invalid action ", "deployMark"));
			}
			global::evtedor.battle.Flare.createFlare(posX, posY, squadId, spread, "deployMark", a);
		}
		
		
		/// <summary>
		/// Creates a marker from an action the caller supplies, then schedules abort on the
		/// returned instance.
		/// </summary>
		public static void flare(int posX, int posY, int squadId, int spread, global::evtedor.battle.actions.Action flareAction) {
			global::evtedor.battle.Flare a = global::evtedor.battle.Flare.createFlare(posX, posY, squadId, spread, "flare", flareAction);
			// The timeout fires at the current battle time plus the action's duration; for
			// example, time 1000 and duration 300 give 1300. The closure calls abort by name
			// through __hx_invokeField.
			State.instance.scheduler.addTimeout(( State.instance.time + flareAction.stats.duration ), new haxe.lang.Closure(a, "abort", 452578224));
		}
		
		
		public static global::evtedor.battle.Flare createFlare(int posX, int posY, int squadId, int spread, string fxName, global::evtedor.battle.actions.Action fxAction) {
			// These one-element arrays let the query callbacks write the chosen target and the
			// shrinking best distance back to a place where createFlare can read them.
			global::evtedor.battle.entities.Entity[] targetObj = new global::evtedor.battle.entities.Entity[]{default(global::evtedor.battle.entities.Entity)};
			int tmp = 0;
			int tmp1 = 0;
			// Squared search radius: 256 means a defender must be closer than 16 map units,
			// because the callback uses a strict less-than.
			tmp1 = 256;
			tmp = tmp1;
			int[] queryRangeSq = new int[]{tmp};
			// The same 256 is passed as the query range; the callback then keeps only candidates
			// strictly closer than the best found so far.
			State.instance.defenders.query(posX, posY, queryRangeSq[0], new global::evtedor.battle.Flare_createFlare_39__Fun(targetObj, queryRangeSq, posY, posX), null);
			global::evtedor.battle.entities.Entity tmp3 = targetObj[0];
			bool tmp4 = (tmp3 == default(global::evtedor.battle.entities.Entity));
			// Buildings are tried only when no defender unit qualified. Range 0 and the callback's
			// extent test mean the point must lie inside the building.
			if (tmp4) {
				State.instance.objects.query(posX, posY, 0, new global::evtedor.battle.Flare_createFlare_48__Fun(targetObj, posY, posX), null);
			}
			object tmp5 = State.instance.squads.__get(squadId);
			global::evtedor.battle.Squad s = ((global::evtedor.battle.Squad) (tmp5) );
			global::evtedor.battle.Flare f = new global::evtedor.battle.Flare();
			f.fxName = fxName;
			f.fxAction = fxAction;
			f.squad = s;
			f.posX = posX;
			f.posY = posY;
			// With a target, the marker follows that target and spread stays unset; the target
			// receives the marker through addFlare and holds one reference. Because target is set
			// before addRef, the StartFX call includes the target's id.
			global::evtedor.battle.entities.Entity tmp6 = targetObj[0];
			bool tmp7 = (tmp6 == default(global::evtedor.battle.entities.Entity));
			if (tmp7) {
				f.spread = spread;
			}
			else {
				f.target = tmp6;
				f.addRef();
				tmp6.addFlare(f);
			}
			bool tmp8 = s.deployed;
			int tmp9 = s.deployedDone;
			// The squad slot is replaced only while the squad is not deployed or not all of its
			// units are deployed; for example, 4 of 5 deployed still takes the new marker.
			bool tmp10 = ( ( ! (tmp8) ) || ( tmp9 != s.totalCount ) );
			if (tmp10) {
				global::evtedor.battle.Flare tmp11 = s.flare;
				bool tmp12 = (tmp11 != default(global::evtedor.battle.Flare));
				// The previous marker is released before the slot is overwritten so its refs stay
				// in step; its count may reach 0 here, which stops its effect.
				if (tmp12) {
					global::evtedor.battle.Flare tmp13 = s.flare;
					tmp13.remRef();
					s.flare = default(global::evtedor.battle.Flare);
				}
				s.flare = f;
				f.addRef();
			}
			global::evtedor.battle.UnitCollection unitCol = State.instance.attackers;
			int count = unitCol.count;
			global::evtedor.battle.entities.Unit[] units = unitCol.units;
			int _g = 0;
			// Every attacker in this squad joins except those with negative health, those
			// retreating and those INACTIVE; health 0 does not exclude a unit.
			while (( _g < count )) {
				global::evtedor.battle.entities.Unit attacker = units[_g];
				++ _g;
				bool tmp14 = ( ((object) (attacker.squad)) == ((object) (s)) );
				if (tmp14) {
					bool tmp15 = ( ( ( attacker.health < 0 ) || attacker.retreating ) || ( ((object) (attacker.state)) == ((object) (global::evtedor.battle.UnitState.INACTIVE)) ) );
					if (tmp15) {
						continue;
					}
					f.addUnit(attacker);
				}
			}
			return f;
		}
		
		
		/// <summary>
		/// Releases each kind of link in turn; every release calls remRef, so the effect stops if
		/// these were the only references.
		/// </summary>
		public virtual void abort() {
			global::evtedor.battle.entities.Entity tmp = this.target;
			bool tmp1 = (tmp != default(global::evtedor.battle.entities.Entity));
			if (tmp1) {
				global::evtedor.battle.entities.Entity tmp2 = this.target;
				tmp2.removeFlare(this);
				this.remRef();
			}
			// The squad slot is released only if it still points here; a newer marker from
			// createFlare may already hold it.
			global::evtedor.battle.Flare tmp3 = this.squad.flare;
			bool tmp4 = object.ReferenceEquals(tmp3, this);
			if (tmp4) {
				this.squad.flare = default(global::evtedor.battle.Flare);
				this.remRef();
			}
			int _g = 0;
			int _g1 = ((int) (this.units.length) );
			while (( _g < _g1 )) {
				int i = _g++;
				global::evtedor.battle.entities.Unit u = ((global::evtedor.battle.entities.Unit) (this.units.__get(i)) );
				// Units with negative health and retreating units are skipped and keep their
				// targetFlare and their reference. The others are ordered to hold their current
				// position with spread 1. The units array itself is not emptied.
				bool tmp6 = ( ( u.health < 0 ) || u.retreating );
				if ( ! (tmp6) ) {
					u.targetFlare = default(global::evtedor.battle.Flare);
					u.orderTargetPos(u.posX, u.posY, 1);
					this.remRef();
				}
			}
		}
		
		
		/// <summary>
		/// Attaches one unit and issues its order; a unit that already targets this marker's target
		/// is left alone and adds no reference.
		/// </summary>
		public virtual void addUnit(global::evtedor.battle.entities.Unit u) {
			global::evtedor.battle.entities.Entity tmp = this.target;
			bool tmp1 = (tmp != default(global::evtedor.battle.entities.Entity));
			if (tmp1) {
				global::evtedor.battle.entities.Entity tmp2 = this.target;
				bool tmp3 = u.isTargetingObj(tmp2);
				if (tmp3) {
					return;
				}
			}
			// A unit follows one marker at a time, so its previous marker drops it first. If that
			// previous marker is this one, removeUnit removes the earlier copy of u and one
			// reference, and the addRef below restores it, so refs ends unchanged.
			this.units.push(u);
			global::evtedor.battle.Flare tmp4 = u.targetFlare;
			bool tmp5 = (tmp4 != default(global::evtedor.battle.Flare));
			if (tmp5) {
				global::evtedor.battle.Flare tmp6 = u.targetFlare;
				tmp6.removeUnit(u);
			}
			u.targetFlare = this;
			this.addRef();
			// A targeted marker sends the unit after the entity; a point marker sends it to posX,
			// posY with this marker's spread.
			global::evtedor.battle.entities.Entity tmp7 = this.target;
			bool tmp8 = (tmp7 != default(global::evtedor.battle.entities.Entity));
			if (tmp8) {
				global::evtedor.battle.entities.Entity tmp9 = this.target;
				u.orderTargetObj(tmp9);
			}
			else {
				u.orderTargetPos(this.posX, this.posY, this.spread);
			}
		}
		
		
		/// <summary>
		/// Undoes addUnit's bookkeeping for one unit but gives the unit no new order.
		/// </summary>
		public virtual void removeUnit(global::evtedor.battle.entities.Unit u) {
			this.units.remove(u);
			u.targetFlare = default(global::evtedor.battle.Flare);
			this.remRef();
		}
		
		
		/// <summary>
		/// Returns the new count. An effect starts only on the step from 0 to 1, and only with an
		/// event handler present and no fxId yet. A marker that drops to 0 and is referenced again
		/// does not start a second effect.
		/// </summary>
		public virtual int addRef() {
			int _g = this.refs;
			int _g1 = ( _g + 1 );
			this.refs = _g1;
			int tmp = 0;
			int tmp1 = 0;
			int tmp2 = 0;
			tmp2 = 1;
			tmp1 = tmp2;
			tmp = tmp1;
			int tmp3 = this.refs;
			bool tmp4 = (tmp3 == tmp);
			if (tmp4) {
				IEventHandler tmp5 = State.instance.eventHandler;
				bool tmp6 = (tmp5 != default(IEventHandler));
				if (tmp6) {
					int tmp7 = this.fxId;
					bool tmp8 = ( tmp7 < 0 );
					if (tmp8) {
						global::evtedor.battle.Flare tmp9 = this;
						State _g2 = State.instance;
						// Post-increment: the marker takes the current nextFxId and the state
						// counter moves on; for example, nextFxId 7 gives fxId 7 and leaves 8.
						int _g3 = _g2.nextFxId;
						int _g4 = ( _g3 + 1 );
						_g2.nextFxId = _g4;
						int t = _g3;
						tmp9.fxId = t;
						IEventHandler tmp10 = State.instance.eventHandler;
						string tmp11 = this.fxName;
						int tmp12 = this.fxId;
						global::evtedor.battle.actions.Action tmp13 = this.fxAction;
						// The position is sent as doubles divided by 8; for example, posX 100
						// becomes 12.5.
						global::evtedor.battle.Vec2f Vec2f = new global::evtedor.battle.Vec2f((this.posX / 8D), (this.posY / 8D));
						global::haxe.root.Array data = null;
						global::evtedor.battle.entities.Entity tmp14 = this.target;
						bool tmp15 = (tmp14 != default(global::evtedor.battle.entities.Entity));
						if (tmp15) {
							global::evtedor.battle.entities.Unit unit = ((object) (tmp14) ) as global::evtedor.battle.entities.Unit;
							// Target data is [id, false] for a Unit and [id, true] otherwise, with
							// the cast treating any non-unit target as a Building; with no target,
							// data stays null.
							data = ( (unit != default(global::evtedor.battle.entities.Unit)) ? new global::haxe.root.Array(new object[]{unit.id, false}) : new global::haxe.root.Array(new object[]{((global::evtedor.battle.entities.Building) (((object) (tmp14))) ).id, true}) );
						}
						tmp10.StartFX(tmp11, tmp12, tmp13, Vec2f, data);
					}
				}
			}
			return this.refs;
		}
		
		
		/// <summary>
		/// Returns the new count, which goes negative if releases outnumber adds. StopFX is sent on
		/// every call that leaves refs at 0 or below while fxId is non-negative.
		/// </summary>
		public virtual int remRef() {
			int _g = this.refs;
			int _g1 = ( _g - 1 );
			this.refs = _g1;
			int tmp = this.refs;
			bool tmp1 = ( tmp <= 0 );
			if (tmp1) {
				IEventHandler tmp2 = State.instance.eventHandler;
				bool tmp3 = (tmp2 != default(IEventHandler));
				if (tmp3) {
					int tmp4 = this.fxId;
					bool tmp5 = ( tmp4 >= 0 );
					if (tmp5) {
						IEventHandler tmp6 = State.instance.eventHandler;
						int tmp7 = this.fxId;
						tmp6.StopFX(tmp7);
					}
				}
			}
			return this.refs;
		}
		
		
		/// <summary>
		/// Float setter keyed by the runtime's hash of the field name; values are cast to int,
		/// truncating toward zero, so 3.7 stores 3 and -3.7 stores -3. Unknown hashes go to the
		/// base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 1137119693:
				{
					this.fxId = ((int) (value) );
					return value;
				}
				
				
				case 1247577156:
				{
					this.posX = ((int) (value) );
					return value;
				}
				
				
				case 1247577157:
				{
					this.posY = ((int) (value) );
					return value;
				}
				
				
				case 1133691507:
				{
					this.spread = ((int) (value) );
					return value;
				}
				
				
				case 1269256128:
				{
					this.refs = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Object-valued setter covering every field: numbers pass through Runtime.toInt, and
		/// references are cast directly.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1137119693:
				{
					this.fxId = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 341117117:
				{
					this.fxName = global::haxe.lang.Runtime.toString(value);
					return value;
				}
				
				
				case 319017640:
				{
					this.fxAction = ((global::evtedor.battle.actions.Action) (value) );
					return value;
				}
				
				
				case 1247577156:
				{
					this.posX = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 1247577157:
				{
					this.posY = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 35581626:
				{
					this.squad = ((global::evtedor.battle.Squad) (value) );
					return value;
				}
				
				
				case 1133691507:
				{
					this.spread = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				case 116192081:
				{
					this.target = ((global::evtedor.battle.entities.Entity) (value) );
					return value;
				}
				
				
				case 652700015:
				{
					this.units = ((global::haxe.root.Array) (value) );
					return value;
				}
				
				
				case 1269256128:
				{
					this.refs = global::haxe.lang.Runtime.toInt(value);
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// A method name yields a new Closure bound to this instance on each lookup; a field name
		/// returns the field's current value.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 452578224:
				{
					return new haxe.lang.Closure(this, "abort", 452578224);
				}
				
				
				case 166137157:
				{
					return new haxe.lang.Closure(this, "addUnit", 166137157);
				}
				
				
				case 520612274:
				{
					return new haxe.lang.Closure(this, "addRef", 520612274);
				}
				
				
				case 1254687976:
				{
					return new haxe.lang.Closure(this, "removeUnit", 1254687976);
				}
				
				
				case 74615833:
				{
					return new haxe.lang.Closure(this, "remRef", 74615833);
				}
				
				
				case 1137119693:
				{
					return this.fxId;
				}
				
				
				case 341117117:
				{
					return this.fxName;
				}
				
				
				case 319017640:
				{
					return this.fxAction;
				}
				
				
				case 1247577156:
				{
					return this.posX;
				}
				
				
				case 1247577157:
				{
					return this.posY;
				}
				
				
				case 35581626:
				{
					return this.squad;
				}
				
				
				case 1133691507:
				{
					return this.spread;
				}
				
				
				case 116192081:
				{
					return this.target;
				}
				
				
				case 652700015:
				{
					return this.units;
				}
				
				
				case 1269256128:
				{
					return this.refs;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Numeric fields are read back as doubles; any other name goes to the base class.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1137119693:
				{
					return ((double) (this.fxId) );
				}
				
				
				case 1247577156:
				{
					return ((double) (this.posX) );
				}
				
				
				case 1247577157:
				{
					return ((double) (this.posY) );
				}
				
				
				case 1133691507:
				{
					return ((double) (this.spread) );
				}
				
				
				case 1269256128:
				{
					return ((double) (this.refs) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// abort, addUnit and removeUnit return null after running, while addRef and remRef return
		/// their new count; addUnit and removeUnit take their unit from dynargs[0].
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 452578224:
				{
					this.abort();
					break;
				}
				
				
				case 166137157:
				{
					this.addUnit(((global::evtedor.battle.entities.Unit) (dynargs[0]) ));
					break;
				}
				
				
				case 520612274:
				{
					return this.addRef();
				}
				
				
				case 1254687976:
				{
					this.removeUnit(((global::evtedor.battle.entities.Unit) (dynargs[0]) ));
					break;
				}
				
				
				case 74615833:
				{
					return this.remRef();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Adds this class's field names before the base class appends its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("refs");
			baseArr.push("units");
			baseArr.push("target");
			baseArr.push("spread");
			baseArr.push("squad");
			baseArr.push("posY");
			baseArr.push("posX");
			baseArr.push("fxAction");
			baseArr.push("fxName");
			baseArr.push("fxId");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
	
	
	/// <summary>
	/// Distance callback for the defender query; it shares targetObj and queryRangeSq with
	/// createFlare.
	/// </summary>
	public class Flare_createFlare_39__Fun : haxe.lang.Function {
		public Flare_createFlare_39__Fun(global::evtedor.battle.entities.Entity[] targetObj, int[] queryRangeSq, int posY, int posX) : base(1, 1) {
			this.targetObj = targetObj;
			this.queryRangeSq = queryRangeSq;
			this.posY = posY;
			this.posX = posX;
		}
		
		public global::evtedor.battle.entities.Entity[] targetObj;
		
		public int[] queryRangeSq;
		
		public int posY;
		
		public int posX;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The argument arrives in the object slot; when that slot is undefined, the float slot
			// is cast instead.
			global::evtedor.battle.entities.Unit u = ((__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((global::evtedor.battle.entities.Unit) (((object) (__fn_float1))) ) : ((global::evtedor.battle.entities.Unit) (__fn_dyn1) ));
			int dx = ( u.posX - this.posX );
			int dy = ( u.posY - this.posY );
			// Squared distance avoids a square root, and the strict less-than keeps the earlier
			// unit on ties. Example: units at squared distances 100 and then 144 give a best of
			// 100 first, and the second unit is rejected.
			int d = ( ( dx * dx ) + ( dy * dy ) );
			bool tmp5 = ( d < this.queryRangeSq[0] );
			if (tmp5) {
				this.targetObj[0] = u;
				this.queryRangeSq[0] = d;
			}
			// Returns the current best squared distance, which is the shrunken limit after a hit.
			return ((double) (this.queryRangeSq[0]) );
		}
		
		
	}
	
	
	/// <summary>
	/// Hit-test callback for the object query; it writes a matching building into the shared
	/// targetObj.
	/// </summary>
	public class Flare_createFlare_48__Fun : haxe.lang.Function {
		public Flare_createFlare_48__Fun(global::evtedor.battle.entities.Entity[] targetObj, int posY, int posX) : base(1, 1) {
			this.targetObj = targetObj;
			this.posY = posY;
			this.posX = posX;
		}
		
		public global::evtedor.battle.entities.Entity[] targetObj;
		
		public int posY;
		
		public int posX;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::evtedor.battle.entities.MapObject o = ((__fn_dyn1 == haxe.lang.Runtime.undefined) ? ((global::evtedor.battle.entities.MapObject) (((object) (__fn_float1))) ) : ((global::evtedor.battle.entities.MapObject) (__fn_dyn1) ));
			// Non-buildings, and buildings with health 0 or less, return 0 without being picked.
			global::evtedor.battle.entities.Building b = ((object) (o) ) as global::evtedor.battle.entities.Building;
			bool tmp = (b == default(global::evtedor.battle.entities.Building));
			if (tmp) {
				return 0;
			}
			int tmp1 = b.health;
			bool tmp2 = ( tmp1 <= 0 );
			if (tmp2) {
				return 0;
			}
			// Bounds are inclusive on both axes; for example, extents 10 to 20 match posX 20 but
			// not posX 21.
			int tmp3 = this.posX;
			int tmp4 = b.extMinX;
			bool tmp5 = ( tmp3 >= tmp4 );
			bool tmp6 = false;
			if (tmp5) {
				int tmp7 = this.posX;
				int tmp8 = b.extMaxX;
				bool extMaxX = ( tmp7 <= tmp8 );
				tmp6 = extMaxX;
			}
			bool tmp9 = default(bool);
			if (tmp6) {
				bool tmp10 = false;
				int tmp11 = this.posY;
				int tmp12 = b.extMinY;
				bool tmp13 = ( tmp11 >= tmp12 );
				if (tmp13) {
					int tmp14 = this.posY;
					int tmp15 = b.extMaxY;
					bool extMaxY = ( tmp14 <= tmp15 );
					tmp10 = extMaxY;
				}
				tmp9 = tmp10;
			}
			else {
				tmp9 = default(bool);
			}
			// A containing building is stored and -1 is returned; every miss returns 0.
			if (tmp9) {
				this.targetObj[0] = b;
				return -1;
			}
			return 0;
		}
		
		
	}
}
