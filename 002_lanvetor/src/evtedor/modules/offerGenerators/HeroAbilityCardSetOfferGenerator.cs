/*
 * Builds an offer of a hero ability card set sized to a budget. createOffer gets a budget from
 * generateOfferBudget and checks each set in heroAbilitySetBonuses whose offer restriction passes.
 * For each such set it finds the highest affordable rank, then picks one set-rank pair by weight
 * through the random module. The remaining budget is spent on boost consumables and chests, and
 * the offer is stored with OffersModule.setCurrentOffer. A small function class supplies each
 * candidate's weight to the weighted pick, and the dynamic accessors expose restrictions and the
 * overridden methods by hash.
 */
using System;

namespace evtedor.modules.offerGenerators { 
	public class HeroAbilityCardSetOfferGenerator : OfferGeneratorBase {
		/// <summary>
		/// Checked for each set; a set with no offerRestriction passes the check.
		/// </summary>
		public RestrictionsModule restrictions;
		public HeroAbilityCardSetOfferGenerator(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		/// <summary>
		/// This generator receives a RandomModule, which the weighted pick in createOffer relies
		/// on.
		/// </summary>
		public HeroAbilityCardSetOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, RestrictionsModule restrictions, OffersModule offers) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_HeroAbilityCardSetOfferGenerator(this, storage, defs, random, restrictions, offers);
		}
		protected static void __hx_ctor_evtedor_modules_offerGenerators_HeroAbilityCardSetOfferGenerator(global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, RestrictionsModule restrictions, OffersModule offers) {
			global::evtedor.modules.offerGenerators.OfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_OfferGeneratorBase(__hx_this, defs, random, offers, storage);
			__hx_this.restrictions = restrictions;
			__hx_this.offers = offers;
		}
		public override string getType() {
			return "abilityCards";
		}
		public override string getTypeSlot() {
			return "abilityCards";
		}
		public override void createOffer(object tier, string paymentStatus, double time) {
			global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator _gthis = this;
			object budgetData = this.generateOfferBudget(tier, paymentStatus);
			int budget = ((int)(global::haxe.lang.Runtime.getField_f(budgetData, "budget", 1329795589, true)));
			// Collects one entry per eligible set, holding its id, the weight of the chosen rank
			// and the rank index.
			global::haxe.root.Array<object> validSetRankCombinations = new global::haxe.root.Array<object>(new object[]{});
			object set_bonuses = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroAbilitySetBonuses"}));
			int i = 0;
			// Sets are visited in orderedKeys order, which fixes the order of candidates handed to
			// the weighted pick.
			global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(set_bonuses);
			while (( i < _g1.length )) {
				string setId = global::haxe.lang.Runtime.toString(_g1.__get(i));
				 ++i;
				object setDef = global::haxe.root.Reflect.field(set_bonuses, setId);
				bool areRestrictionsMet = true;
				object offerRestrictions = global::haxe.lang.Runtime.getField(setDef, "offerRestriction", 922783696, true);
				if ((offerRestrictions != null)) {
					areRestrictionsMet = _gthis.restrictions.areRestrictionsMet(offerRestrictions);
				}
				if ((  !((areRestrictionsMet)) )) {
					 continue;
				}
				// Ranks are scanned in order, and each affordable rank with offerSettings replaces
				// the previous pick. The first rank costing more than the budget ends the scan, so
				// a cheaper rank after it is never reached. Ranks without offerSettings are passed
				// over without ending the scan. Example: costs 100, 250 and 600 with a budget of
				// 300 select index 1.
				int selectedRankIndex = -1;
				int j = 0;
				int _g3 = ((global::haxe.root.Array<object>)(global::haxe.lang.Runtime.getField(setDef, "ranks", 1679796551, true))).length;
				while (( j < _g3 )) {
					int rankIndex = j++;
					bool breakLoop = false;
					object offerSettings = global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>)(global::haxe.lang.Runtime.getField(setDef, "ranks", 1679796551, true))).__get(rankIndex), "offerSettings", 2066487967, true);
					if (( offerSettings != null )) {
						int realCost = ((int)(global::haxe.lang.Runtime.getField_f(offerSettings, "realCost", 82918603, true)));
						if ((realCost > budget)) {
							breakLoop = true;
						}
						else {
							selectedRankIndex = rankIndex;
						}
					}
					if (breakLoop) {
						break;
					}
				}
				// An index of -1 means no rank was affordable, so the set adds no candidate.
				if ((selectedRankIndex >= 0)) {
					object offerSettingsY = global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>)(global::haxe.lang.Runtime.getField(setDef, "ranks", 1679796551, true))).__get(selectedRankIndex), "offerSettings", 2066487967, true);
					if (( offerSettingsY != null )) {
						int weight = ((int)(global::haxe.lang.Runtime.getField_f(offerSettingsY, "weight", 27685240, true)));
						validSetRankCombinations.push(new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{setId}, new int[]{27685240, 1269058988}, new double[]{weight, selectedRankIndex}));
					}
				}
			}
			// With no candidate, setCurrentOffer is not called and no offer is made.
			if ((validSetRankCombinations.length == 0)) {
				return;
			}
			global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator_createOffer_73__Fun weightGetter;
			// The weight function is kept in a static field and built only on first use, so later
			// calls reuse the same instance.
			if (( global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator_createOffer_73__Fun.__hx_current != null )) {
				weightGetter = global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator_createOffer_73__Fun.__hx_current;
			}
			else {
				weightGetter = new global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator_createOffer_73__Fun();
				global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator_createOffer_73__Fun.__hx_current = weightGetter;
			}
			object selected = this.random.weightedRandom(validSetRankCombinations, weightGetter);
			// The chosen set id is looked up again, and a missing def throws.
			object selectedSetDef = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroAbilitySetBonuses", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selected, "id", 23515, true))}));
			if (( selectedSetDef == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/HeroAbilityCardSetOfferGenerator.hx:74: characters 30-84)");
			}
			string selectedSetId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selected, "id", 23515, true));
			int selectedRank = ((int)(global::haxe.lang.Runtime.getField_f(selected, "rank", 1269058988, true)));
			object abilitySet = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{selectedSetId}, new int[]{1269058988}, new double[]{selectedRank});
			// The reward starts with only the ability set; consumables, chests and a real bonus
			// are added below when present.
			object inventoryReward = new global::haxe.lang.DynamicObject(new int[]{1944876226}, new object[]{abilitySet}, new int[0], new double[0]);
			object selectedRankDef = global::haxe.lang.Runtime.getField(((global::haxe.root.Array<object>)(global::haxe.lang.Runtime.getField(selectedSetDef, "ranks", 1679796551, true))).__get(((int)(global::haxe.lang.Runtime.getField_f(selected, "rank", 1269058988, true)))), "offerSettings", 2066487967, true);
			if ((selectedRankDef != null)) {
				// The chosen rank's cost comes off the budget, so only the rest funds the extra
				// rewards.
				budget -= ((int)(global::haxe.lang.Runtime.getField_f(selectedRankDef, "realCost", 82918603, true)));
			}
			object cfg = this.defs._get(new global::haxe.root.Array<object>(new object[]{"offerSettings", "local", "medalBudget", this.getType()}));
			// Without a medalBudget entry for this type, the share is 0.2. Each part is truncated
			// on its own: a remaining budget of 101 gives (int)20.2 = 20 for consumables and
			// (int)80.8 = 80 for chests, so one unit goes unspent.
			double medalCoefficient = ( (( cfg == null )) ? (0.2) : global::haxe.lang.Runtime.toDouble(cfg) );
			object consumablesReward = this.createBoostConsumablesReward(((int)((budget * medalCoefficient))));
			// A null result from createBoostConsumablesReward adds no heroBoostConsumables key,
			// and a null chest result likewise adds no chests key.
			if ((consumablesReward != default(object))) {
				global::haxe.lang.Runtime.setField(inventoryReward, "heroBoostConsumables", 758636583, new global::haxe.root.Array<object>(new object[]{consumablesReward}));
			}
			global::haxe.root.Array<object> chestRewards = ((global::haxe.root.Array<object>) (this.createChestReward(((int)((budget * ((1.0 - medalCoefficient))))))));
			if ((chestRewards != default(global::haxe.root.Array<object>))) {
				global::haxe.lang.Runtime.setField(inventoryReward, "chests", 974865042, chestRewards);
			}
			// bonusReal is added as realBonus only when it is positive.
			if ((((int)(global::haxe.lang.Runtime.getField_f(budgetData, "bonusReal", 551098781, true)) ) > 0)) {
				global::haxe.lang.Runtime.setField(inventoryReward, "realBonus", 985241185, ((int)(global::haxe.lang.Runtime.getField_f(budgetData, "bonusReal", 551098781, true))));
			}
			string type = this.getType();
			string typeSlot = this.getTypeSlot();
			string offerTier = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tier, "tier", 1291633954, true));
			// The slot comes from OffersModule for this tier with "local1" passed in. The window
			// runs from the given time for getPackDuration(), and the numeric part carries the
			// budget's bonusPct.
			string slot = this.offers.getAvailableSlot(tier, "local1");
			int bonusPct = ((int)(global::haxe.lang.Runtime.getField_f(budgetData, "bonusPct", 310530498, true)));
			double duration = this.getPackDuration();
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object sessionNumber = ( (( self != null )) ? (((object)(global::haxe.lang.Runtime.getField_f(self, "sessionNumber", 294139583, true)))) : (null) );
			object offer = new global::haxe.lang.DynamicObject(new int[]{255585722, 733865508, 958456280, 1291633954, 1292432058}, new object[]{slot, inventoryReward, typeSlot, offerTier, type}, new int[]{88341268, 99632527, 790726024, 894630852}, new double[]{( (( sessionNumber != null )) ? (global::haxe.lang.Runtime.toInt(sessionNumber)) : (0) ), time, ( time + duration ), bonusPct});
			// srData from the tier is carried onto the offer only when present.
			object srData = global::haxe.lang.Runtime.getField(tier, "srData", 1274356329, true);
			if (( srData != null )) {
				global::haxe.lang.Runtime.setField(offer, "srData", 1274356329, srData);
			}
			this.offers.setCurrentOffer(offer);
		}
		/// <summary>
		/// Only the restrictions field is written here; everything else goes to the base.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			if ((hash == 1109859047)) {
				this.restrictions = ((RestrictionsModule)(value));
				return value;
			}
			return base.__hx_setField(field, hash, value, handleProperties);
		}
		/// <summary>
		/// Returns restrictions or a closure bound to this instance for the three overrides; other
		/// names go to the base.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1109859047:
				{
					return this.restrictions;
				}
				
				case 529244784:
				{
					return new global::haxe.lang.Closure(this, "getType", 529244784);
				}
				
				case 1595188366:
				{
					return new global::haxe.lang.Closure(this, "getTypeSlot", 1595188366);
				}
				
				case 1454316800:
				{
					return new global::haxe.lang.Closure(this, "createOffer", 1454316800);
				}
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		/// <summary>
		/// Adds restrictions ahead of the base class's field names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("restrictions");
			{
				base.__hx_getFields(baseArr);
				return;
			}
		}
	}
}


namespace evtedor.modules.offerGenerators { 
	/// <summary>
	/// Callable wrapper that maps a candidate entry to its weight; it is created with one parameter
	/// and kept in __hx_current for reuse.
	/// </summary>
	public class HeroAbilityCardSetOfferGenerator_createOffer_73__Fun : global::haxe.lang.Function {
		public static global::evtedor.modules.offerGenerators.HeroAbilityCardSetOfferGenerator_createOffer_73__Fun __hx_current;
		public HeroAbilityCardSetOfferGenerator_createOffer_73__Fun() : base(1, 1) {
		}
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// When the dynamic argument is undefined, the float argument stands in for the entry;
			// the weight is truncated to an int and returned as a double.
			object it = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object)(__fn_float1))) : (__fn_dyn1) );
			return ((int)(global::haxe.lang.Runtime.getField_f(it, "weight", 27685240, true)));
		}
	}
}
