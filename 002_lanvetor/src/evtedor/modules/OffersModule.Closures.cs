    /*
     * Holds the function objects that the offers code passes around as callbacks: lookups,
     * filters, a value mapper and sort comparators. Each class keeps the variables it needs from
     * the calling scope in public fields set by its constructor. Each class then overrides one
     * invoke entry point of the Haxe runtime's Function type. Each entry point first recovers its
     * arguments from paired double/object slots. If an object slot holds the runtime's undefined
     * marker, the argument is read from the double slot next to it.
     */
    using System;

    namespace evtedor.modules {
        /// <summary>
        /// Finds, in a two-level map of offers, the first offer whose srData.sku equals the
        /// captured productId.
        /// </summary>
        public class OffersModule_getSrOfferBySku_148__Fun : haxe.lang.Function {
            public string productId;

            public   OffersModule_getSrOfferBySku_148__Fun(string productId) : base(1, 0) {
                this.productId = productId;
            }

            /// <summary>
            /// Walks the outer keys and then the inner keys in the order orderedKeys returns them,
            /// so when two offers share a SKU the first one met is returned. It returns null when
            /// no offer matches or none has srData.
            /// </summary>
            public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
                object z = ((((object) (__fn_dyn1) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
                {
                    int _g = 0;
                    global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(z);
                    while (( _g < _g1.length )) {
                        string k = global::haxe.lang.Runtime.toString(_g1.__get(_g));
                        _g++;
                        {
                            int _g2 = 0;
                            global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.root.Reflect.field(z, k));
                            while (( _g2 < _g3.length )) {
                                string k1 = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
                                _g2++;
                                object v = global::haxe.root.Reflect.field(global::haxe.root.Reflect.field(z, k), k1);
                                object _g4 = ((object) (global::haxe.lang.Runtime.getField(v, "srData", 1274356329, true)) );
                                // An offer without srData is skipped rather than read, so the sku
                                // lookup never runs on null.
                                if (( ( _g4 != null ) && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g4, "sku", 5742813, true)) == this.productId ) )) {
                                    return v;
                                }
                            }
                        }
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Filter predicate over an object of Sr flags.
        /// </summary>
        public class OffersModule_getAvailableTierSr_466__Fun : haxe.lang.Function {
            public   OffersModule_getAvailableTierSr_466__Fun() : base(1, 0) {
            }

            /// <summary>
            /// Returns false only when Sr1, Sr2, Sr3, Sr4 and Sr5 are all present. For example, an
            /// object with Sr1 to Sr4 gives true, and adding Sr5 makes it false. Any object missing
            /// one of Sr1 to Sr4 gives true whatever Sr5 is.
            /// </summary>
            public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
                object _i = ((((object) (__fn_dyn1) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
                if (( ( ( global::haxe.root.Reflect.hasField(_i, "Sr1") && global::haxe.root.Reflect.hasField(_i, "Sr2") ) && global::haxe.root.Reflect.hasField(_i, "Sr3") ) && global::haxe.root.Reflect.hasField(_i, "Sr4") )) {
                    return !( global::haxe.root.Reflect.hasField(_i, "Sr5") );
                }
                else {
                    return true;
                }
            }


            public static global::evtedor.modules.OffersModule_getAvailableTierSr_466__Fun __hx_current;
        }


        /// <summary>
        /// Keeps a SKU only if it is absent from the captured skuExceptions array.
        /// </summary>
        public class OffersModule_getAvailableTierSr_500__Fun : haxe.lang.Function {
            public global::haxe.root.Array skuExceptions;

            public   OffersModule_getAvailableTierSr_500__Fun(global::haxe.root.Array skuExceptions) : base(1, 0) {
                this.skuExceptions = skuExceptions;
            }

            public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
                string skuException = ((((object) (__fn_dyn1) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ( global::haxe.lang.Runtime.toString(__fn_float1 )) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ));
                // indexOf is given no start position, so the whole array is searched. An empty
                // exceptions array keeps every SKU.
                return ( (( this.skuExceptions.indexOf(skuException, default(object)) < 0 )) );
            }


        }


        /// <summary>
        /// Filter that decides whether a SKU from the offer wall can still be offered. It rejects
        /// SKUs that are already used or whose mapped tier is excluded.
        /// </summary>
        public class OffersModule_getAvailableTierSr_506__Fun : haxe.lang.Function {
            public global::haxe.root.Array usedSkus;

            public global::haxe.root.Array tierExceptions;

            public object srOfferWall;

            public global::evtedor.modules.OffersModule _gthis;

            public   OffersModule_getAvailableTierSr_506__Fun(global::haxe.root.Array usedSkus, global::haxe.root.Array tierExceptions, object srOfferWall, global::evtedor.modules.OffersModule _gthis) : base(1, 0) {
                this.usedSkus = usedSkus;
                this.tierExceptions = tierExceptions;
                this.srOfferWall = srOfferWall;
                this._gthis = _gthis;
            }

            public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
                string sku = ((((object) (__fn_dyn1) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ( global::haxe.lang.Runtime.toString(__fn_float1 )) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ));
                // A used SKU is rejected before any lookup, so used SKUs never reach the
                // generosity checks below.
                if (( this.usedSkus.indexOf(sku, default(object)) >= 0 )) {
                    return false;
                }
                
                // With no tier exceptions, the wall data and defs are never read. A SKU missing
                // from the wall therefore cannot throw here.
                if (( this.tierExceptions.length == 0 )) {
                    return true;
                }
                
                // Reads products[sku].generosity from the captured wall. A missing generosity
                // throws instead of passing as unfiltered.
                string generosity = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(this.srOfferWall, "products", 1307662948, true), sku), "generosity", 1565961581, true));
                if (( generosity == null )) {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:512: characters 30-59)");
                }
                // Translates the generosity into a tier name through defs.srOfferGenerosityMap. An
                // unmapped generosity throws.
                string generosity1 = global::haxe.lang.Runtime.toString(this._gthis.defs._get(new global::haxe.root.Array(new object[]{"srOfferGenerosityMap", generosity})));
                if (( generosity1 == null )) {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/OffersModule.hx:513: characters 24-73)");
                }
                return ( (( this.tierExceptions.indexOf(generosity1, default(object)) < 0 )) );
            }


        }


        /// <summary>
        /// Maps a tier name to its number in the captured deviation object.
        /// </summary>
        public class OffersModule_getAvailableTier_598__Fun : haxe.lang.Function {
            public object deviation;

            public   OffersModule_getAvailableTier_598__Fun(object deviation) : base(1, 1) {
                this.deviation = deviation;
            }

            public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
                string tier = ((((object) (__fn_dyn1) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ( global::haxe.lang.Runtime.toString(__fn_float1 )) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ));
                return global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.deviation, tier));
            }


        }


        /// <summary>
        /// Comparator that orders product keys by their usdPrice, lowest first.
        /// </summary>
        public class OffersModule_getSortedTiers_634__Fun : haxe.lang.Function {
            public object productValues;

            public   OffersModule_getSortedTiers_634__Fun(object productValues) : base(2, 1) {
                this.productValues = productValues;
            }

            public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
                string b = ((((object) (__fn_dyn2) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ( global::haxe.lang.Runtime.toString(__fn_float2 )) : ( global::haxe.lang.Runtime.toString(__fn_dyn2) ));
                string a = ((((object) (__fn_dyn1) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ( global::haxe.lang.Runtime.toString(__fn_float1 )) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ));
                // Prices are cast to int before comparing, so fractional parts are dropped. For
                // example, 1.99 and 1.5 both become 1 and compare as equal, which leaves their
                // order up to the sort.
                int a1 = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(this.productValues, a), "usdPrice", 698045539, true)) );
                int b1 = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(this.productValues, b), "usdPrice", 698045539, true)) );
                if (( a1 == b1 )) {
                    return ((double) (0) );
                }
                else if (( a1 > b1 )) {
                    return ((double) (1) );
                }
                else {
                    return ((double) (-1) );
                }
            }


        }


        /// <summary>
        /// Comparator for numeric string keys that sorts them in descending numeric order.
        /// </summary>
        public class OffersModule_getUserTier_660__Fun : haxe.lang.Function {
            public   OffersModule_getUserTier_660__Fun() : base(2, 1) {
            }

            /// <summary>
            /// Both keys go through Std.parseInt and are compared as numbers, not text. For
            /// example, "10" and "9" give f=10 and t=9, so the result is -1 and "10" comes before
            /// "9".
            /// </summary>
            public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
                string _0 = ((((object) (__fn_dyn2) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ( global::haxe.lang.Runtime.toString(__fn_float2 )) : ( global::haxe.lang.Runtime.toString(__fn_dyn2) ));
                string _1 = ((((object) (__fn_dyn1) ) == ((object) (global::haxe.lang.Runtime.undefined)) ) ? ( global::haxe.lang.Runtime.toString(__fn_float1 )) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ));
                object f = global::haxe.root.Std.parseInt(_1);
                object t = global::haxe.root.Std.parseInt(_0);
                if (haxe.lang.Runtime.eq((f), (t))) {
                    return ((double) (0) );
                }
                
                if (( haxe.lang.Runtime.compare(f, t) > 0 )) {
                    return ((double) (-1) );
                }
                
                return ((double) (1) );
            }


            public static global::evtedor.modules.OffersModule_getUserTier_660__Fun __hx_current;
        }
    }
