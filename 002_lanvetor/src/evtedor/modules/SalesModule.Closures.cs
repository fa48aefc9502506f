/*
 * Function objects that SalesModule uses as callbacks, each a subclass of haxe.lang.Function whose
 * invoke override unpacks its argument and works on loosely typed sale data through Runtime field
 * access. They fill a few roles: a numeric comparator for string keys, a discount lookup, a
 * chooser of the next gem-sale period index, row builders that reshape sale config into new
 * wrapped DynamicObjects, two actions that write cooldown and period state to context.storage, and
 * two slot predicates. Each constructor copies the values its callback needs into fields, such as
 * the module, a config value, a time or a period index, so they are fixed when the callback is
 * created. The period index written by one action is read back by the chooser, which then moves
 * one period forward.
 */
using System;


using haxe.lang;
namespace evtedor.modules{
	/// <summary>
	/// Two-argument comparator that orders strings by their integer value rather than by their
	/// text.
	/// </summary>
	public class SalesModule_startResourceSale_121__Fun : haxe.lang.Function {
		public    SalesModule_startResourceSale_121__Fun() : base(2, 1) {
			
		}
		
		
		/// <summary>
		/// Static slot that can hold one reusable instance; the callback keeps no per-call state,
		/// so a single instance can serve every call.
		/// </summary>
		public static SalesModule_startResourceSale_121__Fun __hx_current;
		
		public override   double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			// Each argument arrives as a double and an object; when the object is
			// Runtime.undefined the value was passed in the double, so it is boxed before being
			// turned into a string.
			string a = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float2) )) : global::haxe.lang.Runtime.toString(__fn_dyn2) );
			string b = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1) );
			// Compares the first argument (b) with the second (a), which gives ascending numeric
			// order: for "10" and "9" the result is positive, so "9" sorts before "10", where
			// plain text comparison would put "10" first.
			return global::haxe.root.Reflect.compare(( (( global::System.Object) ((int) global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(b))) )), ( (( global::System.Object) ((int) global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(a))) )));
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Maps a key to its discount inside the captured category's discounts object.
	/// </summary>
	public class SalesModule_startResourceSale_133__Fun : haxe.lang.Function {
		public    SalesModule_startResourceSale_133__Fun(object category) : base(1, 1) {
			this.category = category;
		}
		
		
		public   object category;
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1) );
			// Looks the key up by name with Reflect.field and converts the result to a double, so
			// the discounts object needs a numeric entry for every key this is called with.
			return global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field((( global::haxe.lang.Runtime.getField(this.category, "discounts", 1453005970, true) )), v));
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Chooses which gem-sale period to use from the list of periods passed in, moving one step
	/// forward from the index last stored in storage.
	/// </summary>
	public class SalesModule_updateSales_231__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_231__Fun(global::evtedor.modules.SalesModule _gthis) : base(1, 1) {
			this._gthis = _gthis;
		}
		
		
		public   global::evtedor.modules.SalesModule _gthis;
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			global::haxe.root.Array<object> a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((global::haxe.root.Array<object>) (((object) (__fn_float1) )) ) : ((global::haxe.root.Array<object>) (__fn_dyn1) ) );
			// A missing self or gemSalePeriodIndex counts as -1, so the first period (index 0) is
			// chosen.
			object b = global::haxe.lang.Runtime.getField(this._gthis.context.storage.data, "self", 1280347020, true);
			object c = ( (( (b != null) )) ? (global::haxe.lang.Runtime.getField(b, "gemSalePeriodIndex", 733612859, true)) : (( (object) (null) )) );
			// Otherwise the stored index plus one is taken and capped at the last index: with
			// three periods, a stored 0 gives 1 and a stored 2 stays at 2. An empty list gives -1.
			return ((int) (global::System.Math.Min(((double) (( (( (c != null) )) ? (global::haxe.lang.Runtime.toInt(c)) : (( (int) (-1) ) ) ) + 1 )), ((double) (a.length - 1 )))) );
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Row builder that keeps only the item's values field.
	/// </summary>
	public class SalesModule_updateSales_254__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_254__Fun() : base(1, 0) {
			
		}
		
		
		public static SalesModule_updateSales_254__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object x = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			object f = global::haxe.lang.Runtime.getField(x, "values", 1337394146, true);
			// The copied values go into a fresh object, which is then wrapped under a single key
			// of a second new object, the same two-level shape the other row builders return.
			object o = new global::haxe.lang.DynamicObject(new int[]{1337394146}, new object[]{((object) (f) )}, new int[]{}, new double[]{});
			tmp1 = o;
			return new global::haxe.lang.DynamicObject(new int[]{974865042}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Row builder for items that carry blueprints.
	/// </summary>
	public class SalesModule_updateSales_285__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_285__Fun() : base(1, 0) {
			
		}
		
		
		public static SalesModule_updateSales_285__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			// discount and maxCount are read as doubles and cut to int, so 12.7 becomes 12; the
			// new object stores them back as doubles, beside a third numeric field that is fixed
			// at 0.
			int f = ((int) (global::haxe.lang.Runtime.getField_f(a, "discount", 728763585, true)) );
			global::haxe.root.Array<object> f1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(a, "blueprints", 1472332224, true)) );
			int i = ((int) (global::haxe.lang.Runtime.getField_f(a, "maxCount", 1954584459, true)) );
			object o = new global::haxe.lang.DynamicObject(new int[]{1472332224}, new object[]{((global::haxe.root.Array<object>) (f1) )}, new int[]{728763585, 1530324306, 1954584459}, new double[]{((double) (f) ), 0.0, ((double) (i) )});
			tmp1 = o;
			return new global::haxe.lang.DynamicObject(new int[]{1280292000}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Builds a row for each item from its type and the duration of the captured value's period, so
	/// every row made by one instance shares the same duration.
	/// </summary>
	public class SalesModule_updateSales_262__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_262__Fun(object value) : base(1, 0) {
			this.value = value;
		}
		
		
		public   object value;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			double f = global::haxe.lang.Runtime.getField_f((( global::haxe.lang.Runtime.getField(this.value, "period", 991650049, true) )), "duration", 344854356, true);
			object f1 = global::haxe.lang.Runtime.getField(a, "type", 1292432058, true);
			// type is stored under the same key that holds the values field in the other row
			// builders, with the duration as the only numeric field.
			object o = new global::haxe.lang.DynamicObject(new int[]{1337394146}, new object[]{((object) (f1) )}, new int[]{1978135299}, new double[]{((double) (f) )});
			tmp1 = o;
			return new global::haxe.lang.DynamicObject(new int[]{5144719}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Action that records the end of the gem-sale cooldown for a sale with a single period.
	/// </summary>
	public class SalesModule_updateSales_263__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_263__Fun(object value, object sale, global::evtedor.modules.SalesModule _gthis) : base(1, 0) {
			this.value = value;
			this.sale = sale;
			this._gthis = _gthis;
		}
		
		
		public   object value;
		
		public   object sale;
		
		public   global::evtedor.modules.SalesModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			// The argument is ignored: the cooldown end is the captured sale's startTime plus the
			// period's cooldown, so 1000 + 3600 stores 4600 in self.gemSaleCooldown. The period
			// index is left unchanged.
			this._gthis.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "gemSaleCooldown"}), ((double) (( global::haxe.lang.Runtime.getField_f(this.sale, "startTime", 99632527, true) + global::haxe.lang.Runtime.getField_f((( global::haxe.lang.Runtime.getField(this.value, "period", 991650049, true) )), "cooldown", 2040679339, true) )) ));
			return default(object);
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Same row shape as the single-period builder, but for a config that has a list of periods.
	/// </summary>
	public class SalesModule_updateSales_268__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_268__Fun(object value1, int currentPeriod) : base(1, 0) {
			this.value1 = value1;
			this.currentPeriod = currentPeriod;
		}
		
		
		public   object value1;
		
		public   int currentPeriod;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			// Duration is taken from periods[currentPeriod] of value1, with the index fixed when
			// the callback was created; the index is not range-checked here.
			double f = global::haxe.lang.Runtime.getField_f((( ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(this.value1, "periods", 2094628946, true)) )[this.currentPeriod] )), "duration", 344854356, true);
			object f1 = global::haxe.lang.Runtime.getField(a, "type", 1292432058, true);
			object o = new global::haxe.lang.DynamicObject(new int[]{1337394146}, new object[]{((object) (f1) )}, new int[]{1978135299}, new double[]{((double) (f) )});
			tmp1 = o;
			return new global::haxe.lang.DynamicObject(new int[]{5144719}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Action that records the cooldown end and the period just used, for a config that has several
	/// periods.
	/// </summary>
	public class SalesModule_updateSales_269__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_269__Fun(object value1, double time, int currentPeriod, global::evtedor.modules.SalesModule _gthis) : base(1, 0) {
			this.value1 = value1;
			this.time = time;
			this.currentPeriod = currentPeriod;
			this._gthis = _gthis;
		}
		
		
		public   object value1;
		
		public   double time;
		
		public   int currentPeriod;
		
		public   global::evtedor.modules.SalesModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			// The cooldown is counted from the captured time rather than from a sale start: time
			// 5000 with a cooldown of 600 stores 5600.
			this._gthis.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "gemSaleCooldown"}), ((double) (( this.time + global::haxe.lang.Runtime.getField_f((( ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(this.value1, "periods", 2094628946, true)) )[this.currentPeriod] )), "cooldown", 2040679339, true) )) ));
			// Storing currentPeriod after the cooldown lets the period chooser pick currentPeriod
			// + 1 the next time it runs.
			this._gthis.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "gemSalePeriodIndex"}), ((object) (this.currentPeriod) ));
			return default(object);
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Row builder that keeps only the item's type.
	/// </summary>
	public class SalesModule_updateSales_258__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_258__Fun() : base(1, 0) {
			
		}
		
		
		public static SalesModule_updateSales_258__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object _g = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			// type goes under the values key, wrapped in the same two-level shape as the other row
			// builders.
			object f = global::haxe.lang.Runtime.getField(_g, "type", 1292432058, true);
			object o = new global::haxe.lang.DynamicObject(new int[]{1337394146}, new object[]{((object) (f) )}, new int[]{}, new double[]{});
			tmp1 = o;
			return new global::haxe.lang.DynamicObject(new int[]{1307662948}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Row builder for items that bundle units, mines and actions.
	/// </summary>
	public class SalesModule_updateSales_294__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_294__Fun() : base(1, 0) {
			
		}
		
		
		public static SalesModule_updateSales_294__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			// discount and maxCount are truncated to int, as in the other row builders, and the
			// fixed 0 field is added beside them.
			int f = ((int) (global::haxe.lang.Runtime.getField_f(a, "discount", 728763585, true)) );
			global::haxe.root.Array<object> f1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(a, "units", 652700015, true)) );
			global::haxe.root.Array<object> i = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(a, "mines", 141062784, true)) );
			global::haxe.root.Array<object> f2 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(a, "actions", 1731068925, true)) );
			int f3 = ((int) (global::haxe.lang.Runtime.getField_f(a, "maxCount", 1954584459, true)) );
			object o = new global::haxe.lang.DynamicObject(new int[]{141062784, 652700015, 1731068925}, new object[]{((global::haxe.root.Array<object>) (i) ), ((global::haxe.root.Array<object>) (f1) ), ((global::haxe.root.Array<object>) (f2) )}, new int[]{728763585, 1530324306, 1954584459}, new double[]{((double) (f) ), 0.0, ((double) (f3) )});
			tmp1 = o;
			// instantOnly is copied only when it is present and non-null, so rows without it have
			// no such field rather than a null one.
			object f4 = global::haxe.lang.Runtime.getField(a, "instantOnly", 1685196013, true);
			if (( f4 != null )) {
				global::haxe.lang.Runtime.setField(((object) (tmp1) ), "instantOnly", 1685196013, f4);
			}
			return new global::haxe.lang.DynamicObject(new int[]{1130777435}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Row builder that keeps only the numeric fields discount and maxCount, plus the fixed 0
	/// field, and no item list.
	/// </summary>
	public class SalesModule_updateSales_310__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_310__Fun() : base(1, 0) {
			
		}
		
		
		public static SalesModule_updateSales_310__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			int f = ((int) (global::haxe.lang.Runtime.getField_f(a, "discount", 728763585, true)) );
			int i = ((int) (global::haxe.lang.Runtime.getField_f(a, "maxCount", 1954584459, true)) );
			object o = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{728763585, 1530324306, 1954584459}, new double[]{((double) (f) ), 0.0, ((double) (i) )});
			tmp1 = o;
			return new global::haxe.lang.DynamicObject(new int[]{984062119}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Row builder for items that carry mapItems.
	/// </summary>
	public class SalesModule_updateSales_276__Fun : haxe.lang.Function {
		public    SalesModule_updateSales_276__Fun() : base(1, 0) {
			
		}
		
		
		public static SalesModule_updateSales_276__Fun __hx_current;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			object tmp1 = default(object);
			// discount and maxCount are truncated to int, as in the other row builders.
			int f = ((int) (global::haxe.lang.Runtime.getField_f(a, "discount", 728763585, true)) );
			global::haxe.root.Array<object> f1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(a, "mapItems", 961485764, true)) );
			int i = ((int) (global::haxe.lang.Runtime.getField_f(a, "maxCount", 1954584459, true)) );
			object o = new global::haxe.lang.DynamicObject(new int[]{961485764}, new object[]{((global::haxe.root.Array<object>) (f1) )}, new int[]{728763585, 1530324306, 1954584459}, new double[]{((double) (f) ), 0.0, ((double) (i) )});
			tmp1 = o;
			return new global::haxe.lang.DynamicObject(new int[]{1749832791}, new object[]{((object) (tmp1) )}, new int[]{}, new double[]{});
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Predicate for finding a sale in a given slot that is active at a given time.
	/// </summary>
	public class SalesModule_getFirstActiveSaleBySlot_368__Fun : haxe.lang.Function {
		public    SalesModule_getFirstActiveSaleBySlot_368__Fun(double time, string slot, global::evtedor.modules.SalesModule _gthis) : base(1, 0) {
			this.time = time;
			this.slot = slot;
			this._gthis = _gthis;
		}
		
		
		public   double time;
		
		public   string slot;
		
		public   global::evtedor.modules.SalesModule _gthis;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object o = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			// The slot field, taken as a string, must equal the captured slot first, so
			// isSaleActive only runs for sales already in that slot; its result is returned boxed
			// as an object.
			if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(o, "slot", 1280695806, true)) == this.slot)) {
				return this._gthis.isSaleActive(o, this.time);
			}
			else {
				return false;
			}
		}
		
	}
}
namespace evtedor.modules{
	/// <summary>
	/// Predicate that matches on slot alone, whatever the time or the sale's state.
	/// </summary>
	public class SalesModule_getFirstSaleBySlot_372__Fun : haxe.lang.Function {
		public    SalesModule_getFirstSaleBySlot_372__Fun(string slot) : base(1, 0) {
			this.slot = slot;
		}
		
		
		public   string slot;
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) ((object) (__fn_float1) )) : ((object) (__fn_dyn1) ) );
			// The slot field is turned into a string before the comparison, so == compares the two
			// strings by value.
			return global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(a, "slot", 1280695806, true)) == this.slot;
		}
		
	}
}
