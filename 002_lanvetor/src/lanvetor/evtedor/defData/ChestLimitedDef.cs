/*
 * Holds a duration and a startTime, read once as doubles from an object with no presence check;
 * unlike ChestRewardCategoryLimited, which carries the same two fields, it has no dispatch and no
 * change events.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class ChestLimitedDef {
		public ChestLimitedDef( Object value ) {
			this._duration = Runtime.getField_f( value, "duration", 344854356, true );
			this._startTime = Runtime.getField_f( value, "startTime", 99632527, true );
		}
		
		protected double _duration;
		public double duration {
			get { return this._get_duration(); }
		}
		
		protected double _get_duration() { return this._duration; }
		protected double _startTime;
		public double startTime {
			get { return this._get_startTime(); }
		}
		
		protected double _get_startTime() { return this._startTime; }
	}
}
