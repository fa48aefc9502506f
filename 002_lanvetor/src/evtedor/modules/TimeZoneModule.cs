/*
 * Converts between absolute times and time-zone-shifted periods, counts daily sessions and finds
 * week boundaries. The period helpers are pure arithmetic on their arguments. updateDailySession
 * reads and writes the shared self record in storage: sessionStartTime, accurateSessionStartTime,
 * previousSessionStartTime, dailySession and tzOffset. It also reads a global offset from defs.
 * getWeekEnd moves a probe time one day at a time through getWeekEndRecursion until it finds the
 * seven-day window that holds the target time. The remaining overrides let the Haxe runtime read,
 * write and call members by field-name hash.
 */
namespace evtedor.modules {
	public class TimeZoneModule : haxe.lang.HxObject {
		
		/// <summary>
		/// Runtime-only constructor that leaves storage and defs unset, so both must be assigned
		/// before any method that reads them runs.
		/// </summary>
		public TimeZoneModule(haxe.lang.EmptyObject empty) {
		}
		
		
		public TimeZoneModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs) {
			unchecked {
				global::evtedor.modules.TimeZoneModule.__hx_ctor_evtedor_modules_TimeZoneModule(this, storage, defs);
			}
		}
		
		
		/// <summary>
		/// Both references are stored as given, with no null checks.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_TimeZoneModule(global::evtedor.modules.TimeZoneModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs) {
			unchecked {
				__hx_this.storage = storage;
				__hx_this.defs = defs;
			}
		}
		
		
		/// <summary>
		/// Player data tree; every read here goes through its data field under the self key, and
		/// every write goes through _set with a key path.
		/// </summary>
		public evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Definition tree; only commonVariables.globalUpdateTimeOffset is read here.
		/// </summary>
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Shifts time into the user's zone, measures from eventOffset and counts whole periods;
		/// the int cast truncates toward zero. Example: time 250, userOffset 0, eventOffset 50 and
		/// period 100 give 200 / 100 = 2. A shifted time between -period and 0 also yields period
		/// number 0, so that number spans both sides of eventOffset. period must be nonzero.
		/// </summary>
		public virtual int getPeriodNumber(double time, double userOffset, double eventOffset, double period) {
			unchecked {
				return ((int) (((time + userOffset) - eventOffset) / period) );
			}
		}
		
		
		/// <summary>
		/// Inverse of getPeriodNumber, giving the absolute start of period periodNum. With the
		/// offsets above, period 2 starts at 2 * 100 - 0 + 50 = 250, which getPeriodNumber maps
		/// back to 2.
		/// </summary>
		public virtual double getPeriodStartTime(int periodNum, double userOffset, double eventOffset, double period) {
			unchecked {
				return ((((double) (periodNum) ) * period) - userOffset) + eventOffset;
			}
		}
		
		
		/// <summary>
		/// Records each call's time as the accurate session start. The day counter advances only
		/// once the daily boundary after the stored sessionStartTime has passed.
		/// </summary>
		public virtual void updateDailySession(double time) {
			unchecked {
				// sessionStartTime must already exist, or the method throws; a stored 0 is treated
				// below as having no earlier session.
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object sessionStartField = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField_f(selfData, "sessionStartTime", 720663385, true)) : (default(object)) );
				double lastSessionStartTime = 0;
				if (( sessionStartField != default(object) )) {
					lastSessionStartTime = global::haxe.lang.Runtime.toDouble(sessionStartField);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TimeZoneModule.hx:54: characters 36-77)" );
				}
				
				// The previous start prefers the last accurate start written by this method and
				// falls back to sessionStartTime when none is stored yet.
				object selfData2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object accurateStartField = ( (( selfData2 != null )) ? (global::haxe.lang.Runtime.getField(selfData2, "accurateSessionStartTime", 998280301, true)) : (default(object)) );
				double previousSessionStartTime = ( (( accurateStartField != default(object) )) ? (global::haxe.lang.Runtime.toDouble(accurateStartField)) : (lastSessionStartTime) );
				// The closure tests lastSessionStartTime == 0; on a first session the previous
				// start becomes the current time.
				if (global::haxe.lang.Runtime.toBool(new global::evtedor.modules.TimeZoneModule_updateDailySession_55__Fun(((double) (lastSessionStartTime) )).__hx_invoke0_o())) {
					previousSessionStartTime = time;
				}
				
				// Both writes happen before the early return, so accurateSessionStartTime holds
				// the latest call time even when the day has not changed.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "previousSessionStartTime"}), previousSessionStartTime);
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "accurateSessionStartTime"}), time);
				// Takes local midnight of the day holding lastSessionStartTime, converts it back
				// to absolute time, then adds one day and the global offset; tzOffset counts as 0
				// when self is absent. Example: tzOffset 10800000 and lastSessionStartTime
				// 90000000 give local 100800000. Subtracting the remainder 14400000 and then tz
				// gives 75600000, and adding 86400000 gives 162000000 before the offset. The + 0.5
				// and Floor round to the nearest whole value.
				double nextUpdateTime = ((double) (global::System.Math.Floor((((lastSessionStartTime + (( (( global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) != null )) ? (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "tzOffset", 1357535673, true))) : (((double) (0) )) )) - (((lastSessionStartTime + (( (( global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) != null )) ? (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "tzOffset", 1357535673, true))) : (((double) (0) )) ))) % 86400000.0)) - (( (( global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true) != null )) ? (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true), "tzOffset", 1357535673, true))) : (((double) (0) )) ))) + 0.5))) + 86400000.0) + global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array<object>(new object[]{"commonVariables", "globalUpdateTimeOffset"}))));
				// Before that boundary the call counts as the same day, so sessionStartTime and
				// dailySession stay unchanged.
				if (( nextUpdateTime > time )) {
					return;
				}
				
				// Moving sessionStartTime forward pushes the next boundary one day past this
				// call's day.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "sessionStartTime"}), time);
				object selfData3 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				// dailySession must exist; if it is missing the method throws after
				// sessionStartTime has already been rewritten.
				object dailySessionField = ( (( selfData3 != null )) ? (global::haxe.lang.Runtime.getField_f(selfData3, "dailySession", 1228020861, true)) : (default(object)) );
				int dailySession = 0;
				if (( dailySessionField != default(object) )) {
					dailySession = global::haxe.lang.Runtime.toInt(dailySessionField);
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TimeZoneModule.hx:65: characters 26-63)" );
				}
				
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "dailySession"}), ( dailySession + 1 ));
			}
		}
		
		
		/// <summary>
		/// Starts the search with the probe equal to the target time.
		/// </summary>
		public virtual double getWeekEnd(double t, double tz, double offset) {
			unchecked {
				return this.getWeekEndRecursion(t, t, tz, offset);
			}
		}
		
		
		/// <summary>
		/// Builds a candidate week start from the probe's day: day start, minus (dayNumber - 4) mod
		/// 7 days, minus tz, plus offset. If that start lies after origT, the probe moves back a
		/// day; if the seven-day end lies before origT, it moves forward a day. Otherwise the end
		/// is returned, so an origT equal to the end still returns it. Example with tz and offset 0
		/// and t = 10.5 days: dayNumber 10, remainder 6, start at day 4, end at day 11.
		/// </summary>
		public virtual double getWeekEndRecursion(double t, double origT, double tz, double offset) {
			unchecked {
				// The cast truncates toward zero and C# % keeps the sign. For dayNumber below 4
				// the remainder is negative and the candidate lands later, so the probe steps back
				// until the remainder turns non-negative. Each step adds one nested call.
				int dayNumber = ((int) (((double) (t / 86400000.0) )) );
				double weekStart = ( ( ( ( 86400000.0 * ((double) (dayNumber) ) ) - ( 86400000.0 * ((double) ((((int) (( dayNumber - 4 )) )) % 7)) ) ) - tz ) + offset );
				if (( weekStart > origT )) {
					return this.getWeekEndRecursion(( t - 86400000.0 ), origT, tz, offset);
				}
				
				double weekEnd = ( weekStart + 604800000.0 );
				if (( weekEnd < origT )) {
					return this.getWeekEndRecursion(( t + 86400000.0 ), origT, tz, offset);
				}
				
				return weekEnd;
			}
		}
		
		
		/// <summary>
		/// Assignment by field-name hash: the two own field hashes set defs or storage with a cast,
		/// and other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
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
		/// Read by hash: fields return their values, method hashes return a Closure bound to this
		/// instance, and unknown hashes fall to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 850518225:
					{
						return new global::haxe.lang.Closure(this, "getWeekEndRecursion", 850518225);
					}
					
					
					case 1951289937:
					{
						return new global::haxe.lang.Closure(this, "getWeekEnd", 1951289937);
					}
					
					
					case 1094670374:
					{
						return new global::haxe.lang.Closure(this, "updateDailySession", 1094670374);
					}
					
					
					case 1539554392:
					{
						return new global::haxe.lang.Closure(this, "getPeriodStartTime", 1539554392);
					}
					
					
					case 1172891744:
					{
						return new global::haxe.lang.Closure(this, "getPeriodNumber", 1172891744);
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Call by hash: arguments are unboxed from dynargs by position, so callers must pass them
		/// in declared order. updateDailySession breaks out and returns null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 850518225:
					{
						return this.getWeekEndRecursion(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]));
					}
					
					
					case 1951289937:
					{
						return this.getWeekEnd(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
					}
					
					
					case 1094670374:
					{
						this.updateDailySession(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 1539554392:
					{
						return this.getPeriodStartTime(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]));
					}
					
					
					case 1172891744:
					{
						return this.getPeriodNumber(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]));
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
		/// Own field names are appended before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("defs");
				baseArr.push("storage");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}


namespace evtedor.modules {
	/// <summary>
	/// Function object holding lastSessionStartTime; invoking it with no arguments returns a boxed
	/// bool that is true when that value is 0.
	/// </summary>
	public class TimeZoneModule_updateDailySession_55__Fun : haxe.lang.Function {
		
		public TimeZoneModule_updateDailySession_55__Fun(double lastSessionStartTime) : base(0, 0) {
			unchecked {
				this.lastSessionStartTime = lastSessionStartTime;
			}
		}
		
		
		public double lastSessionStartTime;
		
		public override object __hx_invoke0_o() {
			unchecked {
				return ( this.lastSessionStartTime == 0 );
			}
		}
		
	}
}
