/*
 * Describes a sale as read from a source object: an optional disabled flag, three numeric values
 * kept as doubles, and a nested SaleDef_type holding the sale's categories. Only disabled is
 * guarded by Reflect.hasField; the other four keys are read unconditionally.
 */
namespace lanvetor.evtedor.defData {
    public class SaleDef {
        protected System.Nullable<bool> _disabled = default(System.Nullable<bool>);
        
        protected double _duration = default(double);
        
        protected double _payingStatusExpirationTime = default(double);
        
        protected double _startTime = default(double);
        
        protected lanvetor.evtedor.defData.SaleDef_type _type = default(lanvetor.evtedor.defData.SaleDef_type);
        
        public SaleDef(object value) {
            if (haxe.root.Reflect.hasField(value, "disabled")) {
                // A missing disabled key leaves the property null, which is distinct from an
                // explicit false, so callers must decide how to treat null.
                this._disabled = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "disabled", 2080653692, true))) );
            }
            // The three numeric values are kept as double with no cast to int, so any fraction in
            // the source survives. Nothing links startTime and duration, and a zero or negative
            // duration is stored as is.
            this._duration = haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
            this._payingStatusExpirationTime = haxe.lang.Runtime.getField_f(value, "payingStatusExpirationTime", 311416648, true);
            this._startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
            // The nested type object is always constructed, because no presence check guards it;
            // SaleDef_type then treats each of its own categories as optional.
            this._type = new lanvetor.evtedor.defData.SaleDef_type(haxe.lang.Runtime.getField(value, "type", 1292432058, true));
        }
        
        public System.Nullable<bool> disabled {
            get {
                return this._get_disabled();
            }
        }
        
        public double duration {
            get {
                return this._get_duration();
            }
        }
        
        public double payingStatusExpirationTime {
            get {
                return this._get_payingStatusExpirationTime();
            }
        }
        
        public double startTime {
            get {
                return this._get_startTime();
            }
        }
        
        public lanvetor.evtedor.defData.SaleDef_type type {
            get {
                return this._get_type();
            }
        }
        
        protected System.Nullable<bool> _get_disabled() {
            return this._disabled;
        }
        
        protected double _get_duration() {
            return this._duration;
        }
        
        protected double _get_payingStatusExpirationTime() {
            return this._payingStatusExpirationTime;
        }
        
        protected double _get_startTime() {
            return this._startTime;
        }
        
        protected lanvetor.evtedor.defData.SaleDef_type _get_type() {
            return this._type;
        }
    }
}
