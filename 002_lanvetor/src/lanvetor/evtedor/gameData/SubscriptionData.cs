/*
 * Holds one subscription record read from a dynamic object and keeps it current through path-based
 * updates. The constructor copies each field out of the source. It reads bonus only when present
 * and wraps dailyResources in a DispatchingDictionary that keeps keys as strings and converts
 * values with Runtime.toInt. Dispatch takes a stack of field names with the field on top: a lone
 * name replaces that field and raises its Changed event. A longer path is passed on only by
 * dailyResources; every scalar field throws. The four Function subclasses at the end hold the same
 * key and value conversions in the runtime's callable form.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class SubscriptionData : IDispatcher {
		/// <summary>
		/// Only bonus is checked with Reflect.hasField, so _bonus stays null when the source lacks
		/// it; every other field is read unconditionally.
		/// </summary>
		public SubscriptionData(object value) {
			if (global::haxe.root.Reflect.hasField(value, "bonus")) {
				this._bonus = Runtime.toString(Runtime.getField(value, "bonus", 922183327, true));
			}
			// Keys pass through unchanged and each value goes through Runtime.toInt, the same
			// conversions Dispatch uses when the whole dictionary is replaced.
			this._dailyResources = new DispatchingDictionary<string, int, int?>(((Func<string, string>) ((k) => {
				return k;
			})), ((Func<object, int>) ((v) => {
				return Runtime.toInt(v);
			})), Runtime.getField(value, "dailyResources", 229881036, true));
			this._endTime = Runtime.getField_f(value, "endTime", 790726024, true);
			this._nextCollectTime = Runtime.getField_f(value, "nextCollectTime", 146234532, true);
			// getField_f yields a double and the cast truncates toward zero, so 41.9 becomes 41.
			this._points = ((int) (Runtime.getField_f(value, "points", 1999508003, true)) );
			this._timeZone = Runtime.getField_f(value, "timeZone", 1901733081, true);
		}
		
		protected string _bonus;
		public string bonus { get {
			return this._get_bonus();
		} }
		
		protected DispatchingDictionary<string, int, int?> _dailyResources;
		public DispatchingDictionary<string, int, int?> dailyResources { get {
			return this._get_dailyResources();
		} }
		
		protected double _endTime;
		public double endTime { get {
			return this._get_endTime();
		} }
		
		protected double _nextCollectTime;
		public double nextCollectTime { get {
			return this._get_nextCollectTime();
		} }
		
		protected int _points;
		public int points { get {
			return this._get_points();
		} }
		
		protected double _timeZone;
		public double timeZone { get {
			return this._get_timeZone();
		} }

		protected string _get_bonus() {
			return this._bonus;
		}

		protected DispatchingDictionary<string, int, int?> _get_dailyResources() {
			return this._dailyResources;
		}

		protected double _get_endTime() {
			return this._endTime;
		}

		protected double _get_nextCollectTime() {
			return this._nextCollectTime;
		}

		protected int _get_points() {
			return this._points;
		}

		protected double _get_timeZone() {
			return this._timeZone;
		}
		/// <summary>
		/// Each Changed event fires only from Dispatch, after the field is replaced, and carries
		/// the new value; updates forwarded into dailyResources raise no dailyResourcesChanged.
		/// </summary>
		public event Action<double> timeZoneChanged;
		
		public event Action<int> pointsChanged;
		
		public event Action<double> nextCollectTimeChanged;
		
		public event Action<double> endTimeChanged;
		
		public event Action<DispatchingDictionary<string, int, int?>> dailyResourcesChanged;

		public event Action<string> bonusChanged;
		/// <summary>
		/// Pops the top name; last is true when names remain beneath it, meaning the update targets
		/// something inside that field. The outermost name must be on top, so a caller pushes names
		/// from the deepest outward. Example: with dailyResources on top and gold beneath, the pop
		/// leaves one name, last is true, and the stack holding gold goes to
		/// dailyResources.Dispatch. An unknown name is pushed back and false returned, so the stack
		/// is as it was on entry.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "bonus"
				: {
					if (!last) {
						// A null value clears bonus instead of being converted.
						this._bonus = ((value == null) ? null : Runtime.toString(value));
						if (this.bonusChanged != null) {
							this.bonusChanged(this._bonus);
						}
					} else {
						// Scalars have no inner fields, so a path reaching past this name is
						// rejected rather than ignored.
						throw new global::System.Exception("Invalid change dispatch: bonus");
					}
					break;
				}
				
				case "dailyResources"
				: {
					if (!last) {
						// A whole-field update rebuilds the dictionary from value, so later
						// forwarded updates reach the new instance, not one a listener may still
						// hold.
						this._dailyResources = new DispatchingDictionary<string, int, int?>(((Func<string, string>) ((k) => {
							return k;
						})), ((Func<object, int>) ((v) => {
							return Runtime.toInt(v);
						})), value);
						if (this.dailyResourcesChanged != null) {
							this.dailyResourcesChanged(this._dailyResources);
						}
					} else {
						this.dailyResources.Dispatch(path, value);
					}
					break;
				}
				
				case "endTime"
				: {
					if (!last) {
						this._endTime = Runtime.toDouble(value);
						if (this.endTimeChanged != null) {
							this.endTimeChanged(this._endTime);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					break;
				}
				
				case "nextCollectTime"
				: {
					if (!last) {
						this._nextCollectTime = Runtime.toDouble(value);
						if (this.nextCollectTimeChanged != null) {
							this.nextCollectTimeChanged(this._nextCollectTime);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: nextCollectTime");
					}
					break;
				}
				
				case "points"
				: {
					if (!last) {
						this._points = Runtime.toInt(value);
						if (this.pointsChanged != null) {
							this.pointsChanged(this._points);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: points");
					}
					break;
				}
				
				case "timeZone"
				: {
					if (!last) {
						this._timeZone = Runtime.toDouble(value);
						if (this.timeZoneChanged != null) {
							this.timeZoneChanged(this._timeZone);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: timeZone");
					}
					break;
				}
				
				default:
				{
					path.Push(_hx_actionName);
					return false;
				}
				
			}
			return true;
		}

	}

	/// <summary>
	/// Key conversion in callable form: when __fn_dyn1 is Runtime.undefined the argument came in
	/// the float slot and is turned into a string; the string is returned unchanged.
	/// </summary>
	public class SubscriptionData_new_711__Fun_0 : Function {
		public static lanvetor.evtedor.gameData.SubscriptionData_new_711__Fun_0 __hx_current;
		
		public SubscriptionData_new_711__Fun_0() : base(1, 0) {
		}
		public override    object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			return this.Delegate(__fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1));
		}
		
		public string Delegate(string k) {
			return k;
		}
	}

	/// <summary>
	/// Value conversion in callable form: the argument, taken from the float slot when the dynamic
	/// slot is Runtime.undefined, goes through Runtime.toInt and comes back widened to double, so 7
	/// returns as 7.0.
	/// </summary>
	public class SubscriptionData_new_711__Fun : Function {
		public static lanvetor.evtedor.gameData.SubscriptionData_new_711__Fun __hx_current;
		
		public SubscriptionData_new_711__Fun() : base(1, 1) {
		}
		public override    double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			return ((double) (this.Delegate(__fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1)) );
		}
		
		public int Delegate(object v) {
			return Runtime.toInt(v);
		}
	}

	/// <summary>
	/// Same key conversion as SubscriptionData_new_711__Fun_0.
	/// </summary>
	public class SubscriptionData_Dispatch_711__Fun_0 : Function {
		public static lanvetor.evtedor.gameData.SubscriptionData_Dispatch_711__Fun_0 __hx_current;
		
		public SubscriptionData_Dispatch_711__Fun_0() : base(1, 0) {
		}
		public override    object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			return this.Delegate(__fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1));
		}
		
		public string Delegate(string k) {
			return k;
		}
	}

	/// <summary>
	/// Same value conversion as SubscriptionData_new_711__Fun.
	/// </summary>
	public class SubscriptionData_Dispatch_711__Fun : Function {
		public static lanvetor.evtedor.gameData.SubscriptionData_Dispatch_711__Fun __hx_current;
		
		public SubscriptionData_Dispatch_711__Fun() : base(1, 1) {
		}
		public override    double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			return ((double) (this.Delegate(__fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1)) );
		}
		
		public int Delegate(object v) {
			return Runtime.toInt(v);
		}
	}
}
