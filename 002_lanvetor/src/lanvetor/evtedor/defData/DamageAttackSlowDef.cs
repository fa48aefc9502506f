/*
 * Reads four settings for a slowing effect from a dynamic object once, in the constructor. chance
 * and percent are stored as doubles, stackable as a bool and duration as an int, and each is
 * exposed through a get-only property. Every field is read without a presence check.
 */
using System;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class DamageAttackSlowDef{
		public DamageAttackSlowDef(Object value) {
			{
				double tmp = Runtime.toDouble(Runtime.getField(value, "chance", 930254324, true));
				this._chance = tmp;
			}
			{
				double tmp = Runtime.toDouble(Runtime.getField(value, "duration", 344854356, true));
				// duration arrives as a double, and the cast truncates toward zero, so 2.9 becomes
				// 2 and -1.5 becomes -1.
				this._duration = ((int) (tmp) );
			}
			{
				double tmp = Runtime.toDouble(Runtime.getField(value, "percent", 2027596485, true));
				this._percent = tmp;
			}
			{
				bool tmp = Runtime.toBool(Runtime.getField(value, "stackable", 1619859682, true));
				this._stackable = tmp;
			}
		}
		
		
		protected double _chance;
		
		protected int _duration;
		
		protected double _percent;
		
		protected bool _stackable;
		
		public bool stackable {
			get {
				return this._get_stackable();
			}
		}
		
		
		public double percent {
			get {
				return this._get_percent();
			}
		}
		
		
		public int duration {
			get {
				return this._get_duration();
			}
		}
		
		
		public double chance {
			get {
				return this._get_chance();
			}
		}
		
		
		protected double _get_chance() {
			return this._chance;
		}
		
		
		protected int _get_duration() {
			return this._duration;
		}
		
		
		protected double _get_percent() {
			return this._percent;
		}
		
		
		protected bool _get_stackable() {
			return this._stackable;
		}
		
		
	}
}
