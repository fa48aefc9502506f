/*
 * Works out clan headhunting values from the "clanHeadhunting" definition in the def storage. One
 * value is the points a base earns from its position in a list; the other is how many timed resets
 * have passed since a start time. Both calculations reread the definition through
 * get_headhuntingDef on every call, so a changed definition takes effect at once. The constructor
 * stores the def storage, the state map and the restrictions module. The hash-keyed accessors
 * expose those fields and the methods to the Haxe dynamic runtime.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;
using evtedor.modules;
using evtedor.core;
using evtedor.modules.perks;
using evtedor.modules;
using evtedor.modules.perks;

namespace evtedor.modules.clan{
	public class ClanHeadhuntingModule : HxObject {
		public    ClanHeadhuntingModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public    ClanHeadhuntingModule(global::evtedor.core.DefStorage defs, global::evtedor.StateMapStorage map, global::evtedor.modules.RestrictionsModule restrictions) {
			global::evtedor.modules.clan.ClanHeadhuntingModule.__hx_ctor_evtedor_modules_clan_ClanHeadhuntingModule(this, defs, map, restrictions);
		}
		
		
		protected static   void __hx_ctor_evtedor_modules_clan_ClanHeadhuntingModule(global::evtedor.modules.clan.ClanHeadhuntingModule __hx_this, global::evtedor.core.DefStorage defs, global::evtedor.StateMapStorage map, global::evtedor.modules.RestrictionsModule restrictions) {
			__hx_this.defs = defs;
			__hx_this.map = map;
			__hx_this.restrictions = restrictions;
		}
		
		
		/// <summary>
		/// Maps the base's position to a percentage, progress = 100 * baseIndex / (basesCount - 1).
		/// It then walks the basesCost milestones, adding up their percents, and returns the points
		/// of the first milestone whose running total reaches progress. Example: milestones {20%,
		/// 50 pts}, {30%, 30 pts}, {50%, 10 pts}, with basesCount 11 and baseIndex 3. Progress is
		/// 30, the totals are 20 then 50, so the result is 30 points.
		/// </summary>
		public virtual int getBasePoints(int baseIndex, int basesCount) {
			global::haxe.root.Array<object> basesCost = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(this.get_headhuntingDef(), "basesCost", 1617549999, true)) );
			// This is the fallback when the running total never reaches progress, for example when
			// the percents sum to less than 100. With basesCount 1 and baseIndex 0, progress is
			// 0/0 = NaN, no comparison holds, and this value is returned.
			int maxPoints = ((int) (global::haxe.lang.Runtime.getField_f(basesCost.__get(( basesCost.length - 1 )), "points", 1999508003, true)) );
			double progress = ( ((double) (( 100 * baseIndex )) ) / ((double) (( basesCount - 1 )) ) );
			int percents = 0;
			int i = 0;
			while (( i < basesCost.length )) {
				object milestone = basesCost.__get(i);
				 ++i;
				percents += ((int) (global::haxe.lang.Runtime.getField_f(milestone, "percents", 1182450190, true)) );
				if (( progress <= ((double) (percents) ) )) {
					return ((int) (global::haxe.lang.Runtime.getField_f(milestone, "points", 1999508003, true)) );
				}
				
			}
			
			return maxPoints;
		}
		
		
		/// <summary>
		/// Counts the whole resetDuration periods between the two times, clamped to 0..resetsCount.
		/// Example: start 1000, current 4500 and duration 1000 give floor(3.5) = 3, and with
		/// resetsCount 2 the result is 2. A current time before the start gives 0.
		/// </summary>
		public virtual int getCurrentMilestoneResetsCount(double startTime, double currentTime) {
			int count = ((int) (global::System.Math.Floor(( ( currentTime - startTime ) / global::haxe.lang.Runtime.getField_f(this.get_headhuntingDef(), "resetDuration", 1160576067, true) ))) );
			if (( count < 0 )) {
				count = 0;
			}
			else if (( count > ((int) (global::haxe.lang.Runtime.getField_f(this.get_headhuntingDef(), "resetsCount", 1142637163, true)) ) )) {
				count = ((int) (global::haxe.lang.Runtime.getField_f(this.get_headhuntingDef(), "resetsCount", 1142637163, true)) );
			}
			
			return count;
		}
		
		
		public virtual object get_headhuntingDef() {
			return this.defs._get(new global::haxe.root.Array<object>(new object[]{((string) ("clanHeadhunting") )}));
		}
		
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1109859047:
				{
					this.restrictions = ((global::evtedor.modules.RestrictionsModule) (value) );
					return value;
				}
				
				
				case 5442204:
				{
					this.map = ((global::evtedor.StateMapStorage) (value) );
					return value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Hash 2133973183 yields a bound closure of the getter method. Hash 1670903798 reads the
		/// headhuntingDef property and returns the definition itself.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1109859047:
				{
					return this.restrictions;
				}
				
				
				case 5442204:
				{
					return this.map;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 2133973183:
				{
					return new global::haxe.lang.Closure(this, "get_headhuntingDef", 2133973183);
				}
				
				
				case 1670903798:
				{
					return this.get_headhuntingDef();
				}
				
				
				case 1100182206:
				{
					return new global::haxe.lang.Closure(this, "getCurrentMilestoneResetsCount", 1100182206);
				}
				
				
				case 735096138:
				{
					return new global::haxe.lang.Closure(this, "getBasePoints", 735096138);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 1670903798:
				{
					return global::haxe.lang.Runtime.toDouble(this.get_headhuntingDef());
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 2133973183:
				{
					return this.get_headhuntingDef();
				}
				
				
				case 1100182206:
				{
					return this.getCurrentMilestoneResetsCount(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 735096138:
				{
					return this.getBasePoints(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("restrictions");
			baseArr.push("map");
			baseArr.push("defs");
			baseArr.push("headhuntingDef");
			base.__hx_getFields(baseArr);
		}
		
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.StateMapStorage map;
		
		public global::evtedor.modules.RestrictionsModule restrictions;
		
	}
	
}
