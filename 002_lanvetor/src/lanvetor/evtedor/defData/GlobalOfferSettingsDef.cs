/*
 * Reads offer settings once from a dynamic object: two required doubles, a required array of offer
 * strings and two optional strings, each exposed through a read-only property.
 */
using System;

namespace lanvetor.evtedor.defData {
	public class GlobalOfferSettingsDef {
		protected double _duration;
				
		protected string _icon;
				
		protected string[] _offers;
				
		protected string _platform;
				
		protected double _startTime;
				
		public GlobalOfferSettingsDef(object value) {
			_duration = haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			// The field is read only when it exists, so an absent icon leaves the property null.
			if (haxe.root.Reflect.hasField(value, "icon")) {
				_icon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			}
			haxe.root.Array offers = (haxe.root.Array)haxe.lang.Runtime.getField(value, "offers", 1614086999, true);
			int offers_ec = offers.length;
			// Filled back to front, writing indexes 2, 1, 0 for three offers, which keeps source
			// order; an empty source gives an empty array.
			var offers_el = new string[offers_ec];
			while (offers_ec-- > 0) offers_el[offers_ec] = haxe.lang.Runtime.toString(offers.__get(offers_ec));
			_offers = offers_el;
			// Same optional handling as icon: an absent platform reads as null.
			if (haxe.root.Reflect.hasField(value, "platform")) {
				_platform = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "platform", 1744417459, true));
			}
			_startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}
		
		public double startTime {
			get {
				return _get_startTime();
			}
		}
		
		
		public string platform {
			get {
				return _get_platform();
			}
		}
		
		
		/// <summary>
		/// Returns the stored array itself, so a caller's writes into it are seen by every other
		/// reader.
		/// </summary>
		public string[] offers {
			get {
				return _get_offers();
			}
		}
		
		
		public string icon {
			get {
				return _get_icon();
			}
		}
		
		
		public double duration {
			get {
				return _get_duration();
			}
		}
		
		
		protected double _get_duration() {
			return _duration;
		}
		
		
		protected string _get_icon() {
			return _icon;
		}
		
		
		protected string[] _get_offers() {
			return _offers;
		}
		
		
		protected string _get_platform() {
			return _platform;
		}
		
		
		protected double _get_startTime() {
			return _startTime;
		}
	}
}
