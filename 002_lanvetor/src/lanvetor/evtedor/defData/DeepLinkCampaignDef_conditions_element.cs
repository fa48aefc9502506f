/*
 * Reads the optional conditions of one campaign entry from a dynamic object. limitCount and
 * timeLimit become LimitCountDef and TimeLimitDef instances, and offlineTime becomes a nullable
 * double. Each is set only when present, so absent ones stay null.
 */
using System;
using haxe.root;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class DeepLinkCampaignDef_conditions_element{
		public DeepLinkCampaignDef_conditions_element(Object value) {
			if (Reflect.hasField(value, "limitCount")) {
				this._limitCount = new LimitCountDef(Runtime.getField(value, "limitCount", 1278050196, true));
			}
			if (Reflect.hasField(value, "offlineTime")) {
				double temp = Runtime.toDouble(Runtime.getField(value, "offlineTime", 343028880, true));
				// Assigning the double sets HasValue to true, even when the value is 0.
				this._offlineTime = (double) temp;
			}
			if (Reflect.hasField(value, "timeLimit")) {
				this._timeLimit = new TimeLimitDef(Runtime.getField(value, "timeLimit", 703722478, true));
			}
		}
		
		
		protected LimitCountDef _limitCount;
		
		/// <summary>
		/// Nullable, so an absent offlineTime, which has no value, can be told apart from a stored
		/// 0.0.
		/// </summary>
		protected System.Nullable<double> _offlineTime;
		
		protected TimeLimitDef _timeLimit;
		
		public TimeLimitDef timeLimit {
			get {
				return this._get_timeLimit();
			}
		}
		
		
		public System.Nullable<double> offlineTime {
			get {
				return this._get_offlineTime();
			}
		}
		
		
		public LimitCountDef limitCount {
			get {
				return this._get_limitCount();
			}
		}
		
		
		protected LimitCountDef _get_limitCount() {
			return this._limitCount;
		}
		
		
		protected System.Nullable<double> _get_offlineTime() {
			return this._offlineTime;
		}
		
		
		protected TimeLimitDef _get_timeLimit() {
			return this._timeLimit;
		}
		
		
	}
}
