/*
 * Turns a player statistics record into a flat list of SrEventData entries, one per recognised
 * virtual currency. convertPlayerStat pulls the received and spent currency lists out of
 * statData.params and passes each list to getEventData. getEventData signs each amount, reads the
 * current and max stock for that currency from the same params object, and limits the new total
 * through getNewAmount. Entries for the "real" currency are flagged, and they also get either an
 * awarded id when spent or a gain label, taken from the reason's enum index, when received.
 * SrEventData stores each result and exposes its fields to dynamic access through hash-keyed
 * switches.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace evtedor.scientificRevenue {
	public class ScientificRevenueConverter : HxObject {
		private static Dictionary<string,int> ej;

		public ScientificRevenueConverter(EmptyObject empty) {
		}

		public ScientificRevenueConverter() {
			__hx_ctor_evtedor_scientificRevenue_ScientificRevenueConverter(this);
		}

		protected static void __hx_ctor_evtedor_scientificRevenue_ScientificRevenueConverter(ScientificRevenueConverter __hx_this) {
		}

        /// <summary>
        /// Received entries come first and spent entries are appended after them; if both lists are
        /// null, the result is an empty array.
        /// </summary>
        public static global::haxe.root.Array convertPlayerStat(object statData) {
            var res = new global::haxe.root.Array(new object[]{});
            // Reads params.productsReceived.virtualCurrencies. The same params object is also
            // passed to getEventData as both the resource snapshot and the reason record used for
            // awarded ids.
            var received = (global::haxe.root.Array) Runtime.getField(Runtime.getField(Runtime.getField(statData, "params", 1836776262, true), "productsReceived", 685203365, true), "virtualCurrencies", 2026450906, true);
            if (received != null) {
                // No clan reason is passed here, so gains of real currency are always labelled
                // from the player reason in statData.reason.
                res = getEventData(received, Runtime.getField(statData, "params", 1836776262, true), false, Runtime.getField(statData, "params", 1836776262, true), null, (ResourceChangeReason) Runtime.getField(statData, "reason", 2090667972, true));
            }
            
            var spent = (global::haxe.root.Array) Runtime.getField(Runtime.getField(Runtime.getField(statData, "params", 1836776262, true), "productsSpent", 925862506, true), "virtualCurrencies", 2026450906, true);
            if (spent != null) {
                // Spent lists go through the same conversion with isSpentOperation set, which
                // flips each sign; concat then returns a new array holding both lists.
                res = res.concat(getEventData(spent, Runtime.getField(statData, "params", 1836776262, true), true, Runtime.getField(statData, "params", 1836776262, true), null, (ResourceChangeReason) Runtime.getField(statData, "reason", 2090667972, true)));
            }
            
            return res;
        }

		
		/// <summary>
		/// Builds one entry for each element of vc whose currency name matches a case below. The
		/// switch has no default, so unknown names are skipped and the result can be shorter than
		/// vc. For gains of real currency, clanReason takes precedence over playerReason whenever
		/// it is non-null.
		/// </summary>
		public static global::haxe.root.Array getEventData(global::haxe.root.Array vc, object resources, bool isSpentOperation, object reason, ClanResourceChangeReason clanReason, ResourceChangeReason playerReason) {
            var events = new global::haxe.root.Array(new object[]{});
            // Sign applied to every amount: spending is recorded as a negative delta and receiving
            // as a positive one.
            var mul = isSpentOperation ? -1 : 1; 
            for (int i = 0; i < vc.length; ++i) {
                object vcr = vc.__get(i);
                object currency = Runtime.getField(vcr, "virtualCurrency", 339076220, true);
                // The cast applies to the fetched float before the sign is applied, so the
                // fraction is dropped first: a spent 12.7 becomes 12 and then -12.
                int amount = (int) Runtime.getField_f(currency, "virtualCurrencyAmount", 1974857588, true) * mul;
                string name = Runtime.toString(Runtime.getField(currency, "virtualCurrencyName", 1216377063, true));
				switch (name) {
					case "bucks":
						// Each resource case reads its current and max fields through toIntOrZero,
						// so a null field counts as 0. A null max therefore becomes a max of 0,
						// which limits the new value to 0 or below. Receiving 50 bucks with
						// bucksAmt 480 and bucksAmtMax 500 sums to 530, which is limited to a
						// newValue of 500.
						events.push(createSrEventData(false, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "bucksAmt", 1678310416, true)), (object) toIntOrZero(Runtime.getField(resources, "bucksAmtMax", 1837805684, true))), name));
						break;

					case "force":
						events.push(createSrEventData(false, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "forceAmt", 708232413, true)), (object) toIntOrZero(Runtime.getField(resources, "forceAmt", 708232413, true))), name));
						break;

					case "iron":
						events.push(createSrEventData(false, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "ironAmt", 1432249760, true)), (object) toIntOrZero(Runtime.getField(resources, "ironAmtMax", 99328228, true))), name));
						break;

					case "loyality":
						events.push(createSrEventData(false, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "loyalityAmt", 1065738811, true)), (object) toIntOrZero(Runtime.getField(resources, "loyalityAmt", 1065738811, true))), name));
						break;

					case "product":
						events.push(createSrEventData(false, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "productAmt", 815933977, true)), (object) toIntOrZero(Runtime.getField(resources, "productAmtMax", 877997579, true))), name));
						break;

					case "real":
						// Real currency is the only case built with isRmt set to true and a null
						// max, so its new value is never limited: spending 30 with realsAmt 100
						// gives delta -30 and newValue 70.
						SrEventData eventData = createSrEventData(true, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "realsAmt", 612928947, true)), null), name);
						// A spend sets awardedId through getAwardedId and a gain sets gainReason,
						// so each real entry gets exactly one of the two, and the other stays
						// null.
						if (isSpentOperation) {
							eventData.awardedId = getAwardedId(reason);
						} else {
							if (clanReason != null) {
								eventData.gainReason = getRMTGainReasonFromClan(clanReason);
							} else {
								eventData.gainReason = getRMTGainReason(playerReason);
							}
						}

						events.push(eventData);
						break;

					case "stone":
						// ресурс Камень. Не опечатка.
						events.push(createSrEventData(false, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "stoneAmt", 67645091, true)), (object) toIntOrZero(Runtime.getField(resources, "stoneAmtMax", 79764417, true))), name));
						break;

					case "wood":
						events.push(createSrEventData(false, amount, getNewAmount(amount, toIntOrZero(Runtime.getField(resources, "woodAmt", 1641852123, true)), (object) toIntOrZero(Runtime.getField(resources, "woodAmtMax", 1901285513, true))), name));
						break;
				}
            }
            
            return events;
        }


        /// <summary>
        /// Maps null to 0 so the resource cases never pass null to Runtime.toInt.
        /// </summary>
        private static int toIntOrZero(object value) {
            return value != null ? Runtime.toInt(value) : 0;
        }
        

        /// <summary>
        /// Adds delta to the current amount and, when a max is given, returns the smaller of the
        /// sum and the max; a null max means no upper limit. With delta 20, current 90 and max 100,
        /// the sum 110 becomes 100. No lower bound applies, so delta -30 on current 10 returns -20.
        /// </summary>
        public static int getNewAmount(int delta, int currentAmount, object maxAmount) {
            var res = delta + currentAmount;
            if (maxAmount != null) {
                return (int) Math.Min((double) res, Runtime.toDouble(maxAmount));
            }

            return res;
        }


        /// <summary>
        /// A clan reason with enum index 2 is labelled WIN; every other index is labelled CUSTOM.
        /// </summary>
        public static string getRMTGainReasonFromClan(ClanResourceChangeReason reason) {
            return reason._hx_index == 2 ? "WIN" : "CUSTOM";
        }


        /// <summary>
        /// Maps a player reason's enum index to a gain label using fixed case groups. Any index not
        /// listed falls to CUSTOM, including 95 for HeadHunterMilestone and 96 for HeadHunterEvent.
        /// </summary>
        public static string getRMTGainReason(ResourceChangeReason reason) {
            string gainReason = null;
            switch (reason._hx_index) {
                case 65:
                case 86:
                case 87:
                case 90:
                case 37:
                case 44:
                    gainReason = "WIN";
                    break;
                case 60:
                    gainReason = "VIDEO";
                    break;
                case 92:
                case 72:
                case 77:
                    gainReason = "ANNUITY";
                    break;
                case 57:
                case 58:
                case 59:
                case 74:
                case 78:
                case 35:
                case 45:
                case 11:
                case 25:
                    gainReason = "GRANT";
                    break;
                case 85:
                case 33:
                    gainReason = "INAPP";
                    break;
                default:
                    gainReason = "CUSTOM";
                    break;
            }
            return gainReason;
        }


        public static SrEventData createSrEventData(bool isRmt, int delta, int newValue, string id) {
            return new SrEventData(isRmt, delta, newValue, id);
        }


        /// <summary>
        /// Returns reasonSubType, but falls back to reasonType when the subtype's text is exactly
        /// empty.
        /// </summary>
        public static string getAwardedId(object reason) {
            if (Runtime.toString(Runtime.getField(reason, "reasonSubType", 682615030, true)) == string.Empty) {
                return Runtime.toString(Runtime.getField(reason, "reasonType", 607936670, true));
            }
            
            return Runtime.toString(Runtime.getField(reason, "reasonSubType", 682615030, true));
        }
	}

    /// <summary>
    /// Record of one currency change. isRmt, delta, newValue and id come from the constructor,
    /// while awardedId and gainReason stay null until getEventData sets one of them for real
    /// currency.
    /// </summary>
    public class SrEventData : HxObject {
        /// <summary>
        /// Skips field setup, so every field keeps its default value.
        /// </summary>
        public SrEventData(EmptyObject empty) {
			
        }
		
        public SrEventData(bool isRmt, int delta, int newValue, string id) {
            __hx_ctor_evtedor_scientificRevenue_SrEventData(this, isRmt, delta, newValue, id);
        }


        protected static void __hx_ctor_evtedor_scientificRevenue_SrEventData(SrEventData __hx_this, bool isRmt, int delta, int newValue, string id) {
            __hx_this.isRmt = isRmt;
            __hx_this.delta = delta;
            __hx_this.newValue = newValue;
            __hx_this.id = id;
        }


        public string gainReason;
        public string awardedId;
        public bool isRmt;
		public int delta;
		public int newValue;
		public string id;


        /// <summary>
        /// The numeric setter handles only newValue and delta and truncates the double to int; any
        /// other field goes to the base class.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double val, bool handleProperties) {
            switch (hash) {
                case 1426244337:
                    this.newValue = (int) val;
                    return val;
                case 1462167544:
                    this.delta = (int) val;
                    return val;
                default:
                    return base.__hx_setField_f(field, hash, val, handleProperties);
            }
        }


        /// <summary>
        /// Each case hash selects one of the six fields, and __hx_getField uses the same hashes.
        /// Values are converted through Runtime before they are stored, and unmatched hashes go to
        /// the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object val, bool handleProperties) {
            switch (hash) {
                case 23515:
                    this.id = Runtime.toString(val);
                    return val;
                case 1426244337:
                    this.newValue = Runtime.toInt(val);
                    return val;
                case 1462167544:
                    this.delta = Runtime.toInt(val);
                    return val;
                case 1096092303:
                    this.isRmt = Runtime.toBool(val);
                    return val;
                case 828221367:
                    this.awardedId = Runtime.toString(val);
                    return val;
                case 1351245219:
                    this.gainReason = Runtime.toString(val);
                    return val;
                default:
                    return base.__hx_setField(field, hash, val, handleProperties);
            }
        }


        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 23515:
                    return this.id;
                case 1426244337:
                    return this.newValue;
                case 1462167544:
                    return this.delta;
                case 1096092303:
                    return this.isRmt;
                case 828221367:
                    return this.awardedId;
                case 1351245219:
                    return this.gainReason;
                default:
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
            }
        }


        /// <summary>
        /// The float getter serves only the two int fields; every other field, including isRmt,
        /// goes to the base class.
        /// </summary>
        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
            switch (hash) {
                case 1426244337:
                    return this.newValue;
                case 1462167544:
                    return this.delta;
                default:
                    return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
            }
        }


        /// <summary>
        /// Adds the six field names ahead of whatever names the base class contributes.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("id");
            baseArr.push("newValue");
            baseArr.push("delta");
            baseArr.push("isRmt");
            baseArr.push("awardedId");
            baseArr.push("gainReason");
            base.__hx_getFields(baseArr);
        }
	}
}
