    /*
     * Answers questions about the player's currently selected payment wall. It reports whether a
     * product belongs to that wall and returns the product's entry from it. Both answers come from
     * storage.data.self: srPaymentWallId names the wall, and srPayments[wallId].products holds its
     * entries. The reference fields are set once by the constructor. The __hx_* overrides expose
     * those fields and both methods to the Haxe runtime's dynamic field access, using the name
     * hash passed by the runtime.
     */
    using System;

    namespace evtedor.modules {
        public class PaymentsModule : haxe.lang.HxObject {
            public global::evtedor.core.DataStorage storage;

            public global::evtedor.core.DefStorage defs;

            public global::evtedor.core.TransactionManager statReporter;

            public global::evtedor.modules.OffersModule offers;

            public global::evtedor.modules.SalesModule sales;

            public global::evtedor.modules.PlayerModule player;

            public global::evtedor.modules.TimeZoneModule timeZone;

            /// <summary>
            /// Constructor used by the runtime to create an instance without running field setup.
            /// All references stay null.
            /// </summary>
            public    PaymentsModule(global::haxe.lang.EmptyObject empty) {
            }


            /// <summary>
            /// Delegates to the static initializer so that subclasses can reuse the same setup.
            /// </summary>
            public   PaymentsModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.core.TransactionManager statReporter, global::evtedor.modules.OffersModule offers, global::evtedor.modules.SalesModule sales, global::evtedor.modules.PlayerModule player, global::evtedor.modules.TimeZoneModule timeZone) {
                global::evtedor.modules.PaymentsModule.__hx_ctor_evtedor_modules_PaymentsModule(this, storage, defs, statReporter, offers, sales, player, timeZone);
            }

            protected static void __hx_ctor_evtedor_modules_PaymentsModule(global::evtedor.modules.PaymentsModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.core.TransactionManager statReporter, global::evtedor.modules.OffersModule offers, global::evtedor.modules.SalesModule sales, global::evtedor.modules.PlayerModule player, global::evtedor.modules.TimeZoneModule timeZone) {
                __hx_this.storage = storage;
                __hx_this.defs = defs;
                __hx_this.statReporter = statReporter;
                __hx_this.offers = offers;
                __hx_this.sales = sales;
                __hx_this.player = player;
                __hx_this.timeZone = timeZone;
            }


            /// <summary>
            /// Returns the product entry for productId from the active payment wall, or null when
            /// the product is not in that wall.
            /// </summary>
            public virtual object tryGetSrGoldProduct(string productId) {
                global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("productId=", productId), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryGetSrGoldProduct", "evtedor.modules.PaymentsModule", "PaymentsModule.hx"}, new int[]{1981972957}, new double[]{80.0}));
                // The membership check runs first. By the time the code below runs,
                // srPaymentWallId, the wall and the product have all been found non-null, which is
                // why null here is thrown rather than returned.
                if (( ! (this.isSrProductInActiveWall(productId)) )) {
                    return null;
                }
                
                object tmp = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                string wallId = ((tmp != null)) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tmp, "srPaymentWallId", 738365196, true))) : (((string) (null) ));
                if (( wallId == null )) {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PaymentsModule.hx:83: characters 22-62)");
                }
                
                // These traces write the wall id and the whole srPayments object to the log on
                // every call.
                global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("wallId=", wallId), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryGetSrGoldProduct", "evtedor.modules.PaymentsModule", "PaymentsModule.hx"}, new int[]{1981972957}, new double[]{84.0}));
                global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "self.srPayments=", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryGetSrGoldProduct", "evtedor.modules.PaymentsModule", "PaymentsModule.hx"}, new int[]{1981972957}, new double[]{85.0}));
                object tmp2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((tmp2 != null)) ? (global::haxe.lang.Runtime.getField(tmp2, "srPayments", 1498190444, true)) : (((object) (null) )), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryGetSrGoldProduct", "evtedor.modules.PaymentsModule", "PaymentsModule.hx"}, new int[]{1981972957}, new double[]{86.0}));
                object tmp3 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                // Re-walks self.srPayments[wallId].products[productId] with a null check at each
                // step, matching the path isSrProductInActiveWall just tested.
                object tmp4 = ((tmp3 != null)) ? (global::haxe.lang.Runtime.getField(tmp3, "srPayments", 1498190444, true)) : (((object) (null) ));
                object tmp5 = ((tmp4 != null)) ? (global::haxe.root.Reflect.field(tmp4, wallId)) : (((object) (null) ));
                object tmp6 = ((tmp5 != null)) ? (global::haxe.lang.Runtime.getField(tmp5, "products", 1307662948, true)) : (((object) (null) ));
                object tmp7 = ((tmp6 != null)) ? (global::haxe.root.Reflect.field(tmp6, productId)) : (((object) (null) ));
                object product = tmp7;
                if (tmp7 != null) {
                    return product;
                }
                else {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PaymentsModule.hx:87: characters 16-79)");
                }
            }


            /// <summary>
            /// True only when self.srPaymentWallId is set, srPayments holds that wall, and that
            /// wall's products has an entry for productId.
            /// </summary>
            public virtual bool isSrProductInActiveWall(string productId) {
                global::evtedor.modules.PaymentsModule _gthis = this;
                bool tmp;
                object tmp1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
                string wallId = ((tmp1 != null)) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tmp1, "srPaymentWallId", 738365196, true))) : (((string) (null) ));
                // A missing self object or wall id gives false, so callers never see a throw from
                // this method.
                if (( wallId != null )) {
                    string wallId1 = wallId;
                    object tmp2 = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
                    object tmp3 = ((tmp2 != null)) ? (global::haxe.lang.Runtime.getField(tmp2, "srPayments", 1498190444, true)) : (((object) (null) ));
                    // The wall's entry is checked before its products are read. A wall id that
                    // points at no entry yields false, not a failure.
                    if (( (((tmp3 != null)) ? (global::haxe.root.Reflect.field(tmp3, wallId1)) : (((object) (null) ))) != null )) {
                        object tmp4 = global::haxe.lang.Runtime.getField(_gthis.storage.data, "self", 1280347020, true);
                        object tmp5 = ((tmp4 != null)) ? (global::haxe.lang.Runtime.getField(tmp4, "srPayments", 1498190444, true)) : (((object) (null) ));
                        object tmp6 = ((tmp5 != null)) ? (global::haxe.root.Reflect.field(tmp5, wallId1)) : (((object) (null) ));
                        object tmp7 = ((tmp6 != null)) ? (global::haxe.lang.Runtime.getField(tmp6, "products", 1307662948, true)) : (((object) (null) ));
                        // Presence is tested with a non-null check. A product key whose value is
                        // null counts as absent.
                        tmp = ! ( ( (((tmp7 != null)) ? (global::haxe.root.Reflect.field(tmp7, productId)) : (((object) (null) ))) == null ) );
                    }
                    else {
                        tmp = false;
                    }
                    
                }
                else {
                    tmp = false;
                }
                
                return tmp;
            }


            /// <summary>
            /// Sets a field by the name hash from the runtime. The value is cast to the field's
            /// type, so a value of the wrong type fails the cast. Unknown hashes go to the base
            /// class.
            /// </summary>
            public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
                switch (hash) {
                    case 1151917883:
                    {
                        this.storage = ((global::evtedor.core.DataStorage) (value) );
                        return value;
                    }
                    
                    
                    case 1114002190:
                    {
                        this.defs = ((global::evtedor.core.DefStorage) (value) );
                        return value;
                    }
                    
                    
                    case 380091925:
                    {
                        this.statReporter = ((global::evtedor.core.TransactionManager) (value) );
                        return value;
                    }
                    
                    
                    case 1614086999:
                    {
                        this.offers = ((global::evtedor.modules.OffersModule) (value) );
                        return value;
                    }
                    
                    
                    case 2005185548:
                    {
                        this.sales = ((global::evtedor.modules.SalesModule) (value) );
                        return value;
                    }
                    
                    
                    case 934865761:
                    {
                        this.player = ((global::evtedor.modules.PlayerModule) (value) );
                        return value;
                    }
                    
                    
                    case 1901733081:
                    {
                        this.timeZone = ((global::evtedor.modules.TimeZoneModule) (value) );
                        return value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField(field, hash, value, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Returns field values by hash. The two method hashes return a Closure bound to this
            /// instance, so the method can be called later through the dynamic interface.
            /// </summary>
            public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
                switch (hash) {
                    case 1151917883:
                    {
                        return this.storage;
                    }
                    
                    
                    case 1114002190:
                    {
                        return this.defs;
                    }
                    
                    
                    case 380091925:
                    {
                        return this.statReporter;
                    }
                    
                    
                    case 1614086999:
                    {
                        return this.offers;
                    }
                    
                    
                    case 2005185548:
                    {
                        return this.sales;
                    }
                    
                    
                    case 934865761:
                    {
                        return this.player;
                    }
                    
                    
                    case 1901733081:
                    {
                        return this.timeZone;
                    }
                    
                    
                    case 861288181:
                    {
                        return new global::haxe.lang.Closure(this, "tryGetSrGoldProduct", 861288181);
                    }
                    
                    
                    case 1538834011:
                    {
                        return new global::haxe.lang.Closure(this, "isSrProductInActiveWall", 1538834011);
                    }
                    
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }


            /// <summary>
            /// Calls a method by hash, converting the first dynamic argument to a string. No other
            /// arguments are read.
            /// </summary>
            public override object __hx_invokeField(string field, int hash, object[] dynargs) {
                switch (hash) {
                    case 861288181:
                    {
                        return this.tryGetSrGoldProduct(global::haxe.lang.Runtime.toString(dynargs[0]));
                    }
                    
                    
                    case 1538834011:
                    {
                        return this.isSrProductInActiveWall(global::haxe.lang.Runtime.toString(dynargs[0]));
                    }
                    
                    
                    default:
                    {
                        return base.__hx_invokeField(field, hash, dynargs);
                    }
                    
                }
            }


            /// <summary>
            /// Adds this class's seven field names to the list before the base class adds its own.
            /// </summary>
            public override void __hx_getFields(global::haxe.root.Array baseArr) {
                baseArr.push("timeZone");
                baseArr.push("player");
                baseArr.push("sales");
                baseArr.push("offers");
                baseArr.push("statReporter");
                baseArr.push("defs");
                baseArr.push("storage");
                base.__hx_getFields(baseArr);
            }


        }
    }
