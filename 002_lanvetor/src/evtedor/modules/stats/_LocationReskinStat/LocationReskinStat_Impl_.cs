/*
 * Builds the event object for a location reskin stat from the player data in storage.data.self and
 * the current level, adding the reason fields the caller supplies.
 */
using haxe.lang;
namespace evtedor.modules.stats._LocationReskinStat{
public sealed class LocationReskinStat_Impl_ {
		public LocationReskinStat_Impl_() {
		}
		
		
		/// <summary>
		/// Returns an object that holds "locationReskin", the user id and a params object. userId
		/// is the only value that must be present; the others fall back to defaults when parts of
		/// self are missing.
		/// </summary>
		public static   object _new(global::evtedor.core.DataStorage storage, global::evtedor.modules.player.CurrentLevelProvider levelProvider, string _reasonType, string _reasonSubType, string _reason) {
			object tmp = null;
			{
				object a = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
				string o1 = ( (( (a != null) )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(a, "userId", 1106197254, true))) : (((string) (null) )) );
				string o2 = default(string);
				if (o1 != null) {
					o2 = o1;
				}
				else {
					// A missing self or userId throws here before any other field is read, so no
					// partial object is ever returned.
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/stats/LocationReskinStat.hx:23: characters 26-57)");
				}
				object a2 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
				object o4 = ( (( (a2 != null) )) ? (global::haxe.lang.Runtime.getField(a2, "player", 934865761, true)) : (((object) (null) )) );
				object o3 = ( (( (o4 != null) )) ? (global::haxe.lang.Runtime.getField(o4, "rating", 998913053, true)) : (((object) (null) )) );
				// getCurrentLevel is shifted up by one, so a provider level of 0 is reported as 1.
				int o5 = ( (levelProvider.getCurrentLevel()) + (1) );
				object o6 = null;
				object a3 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
				object o9 = ( (( (a3 != null) )) ? (global::haxe.lang.Runtime.getField(a3, "tournament", 1585520105, true)) : (((object) (null) )) );
				// getField_f returns a boxed double whenever tournament exists, so the 0 fallback
				// applies only when self or tournament is missing; a league of 3 is stored as the
				// string "3".
				object o8 = ( (( (o9 != null) )) ? (((object) (global::haxe.lang.Runtime.getField_f(o9, "league", 376426415, true)) )) : (((object) (null) )) );
				string league = global::haxe.root.Std.@string(((object) (( (o8 != null) ? global::haxe.lang.Runtime.toInt(o8) : 0 )) ));
				object a4 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
				object levels = ( (( (a4 != null) )) ? (global::haxe.lang.Runtime.getField(a4, "levels", 609205871, true)) : (((object) (null) )) );
				object o10 = ( (( (levels != null) )) ? (global::haxe.root.Reflect.field(levels, "headquarters")) : (((object) (null) )) );
				// The headquarters entry gets the same +1 shift, so 4 becomes 5 and a missing
				// entry gives 1; rating defaults to 0.
				object o11 = new global::haxe.lang.DynamicObject(new int[]{376426415, 607936670, 682615030}, new object[]{((object) (league) ), ((object) (_reasonType) ), ((object) (_reasonSubType) )}, new int[]{412912059, 473285433, 705660104}, new double[]{((double) (( (( (o10 != null) )) ? (global::haxe.lang.Runtime.toInt(o10)) : (0) ) + 1 )), ((double) (o5) ), ((double) (( (o3 != null) ? global::haxe.lang.Runtime.toInt(o3) : 0 )) )});
				o6 = new global::haxe.lang.DynamicObject(new int[]{1088435744, 1738964913, 1836776262}, new object[]{"locationReskin", ((object) (o2) ), o11}, new int[]{}, new double[]{});
				// reason is added to params only when one is given, so a null reason leaves params
				// with no reason field.
				if (_reason != null) {
					object a5 = global::haxe.lang.Runtime.getField(o6, "params", 1836776262, true);
					global::haxe.lang.Runtime.setField(a5, "reason", 2090667972, ((object) (_reason) ));
				}
				tmp = o6;
			}
			return tmp;
		}
		
		
	}
}
