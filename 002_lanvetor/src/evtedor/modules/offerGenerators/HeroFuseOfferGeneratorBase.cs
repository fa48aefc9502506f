/*
 * Builds an offer of hero fusion materials for one hero, sized to a budget. createOfferForHero
 * resolves the hero and its skill from the defs, then walks the heroFuses list from the step after
 * the hero's fusion counter. For each affordable step it sums that step's materials for the
 * skill's type and subtracts its cost, then splits what is left between boost consumables and
 * chests. It returns the offer to the caller rather than storing it, and returns null when no
 * material was gathered. Progress is logged through trace, and the dynamic accessors expose
 * createOfferForHero by hash.
 */
using System;

namespace evtedor.modules.offerGenerators { 
	public class HeroFuseOfferGeneratorBase : OfferGeneratorBase {
		public HeroFuseOfferGeneratorBase(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		/// <summary>
		/// Holds no fields of its own; all state comes from the OfferGeneratorBase setup.
		/// </summary>
		public HeroFuseOfferGeneratorBase(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, OffersModule offers) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroFuseOfferGeneratorBase(this, storage, defs, random, offers);
		}
		protected static void __hx_ctor_evtedor_modules_offerGenerators_HeroFuseOfferGeneratorBase(global::evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, OffersModule offers) {
			global::evtedor.modules.offerGenerators.OfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_OfferGeneratorBase(__hx_this, defs, random, offers, storage);
		}
		/// <summary>
		/// hero supplies defId and fusionCounter; budgetData supplies budget, bonusPct and
		/// bonusReal; tier supplies tier and an optional srData; slot is passed on to
		/// getAvailableSlot.
		/// </summary>
		public virtual object createOfferForHero(object hero, object budgetData, object tier, string slot, double time) {
			// A missing hero def or skill def throws before any budget is spent.
			object heroDef = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))}));
			if (( heroDef == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/HeroFuseOfferGeneratorBase.hx:20: characters 23-58)");
			}
			object skillDef = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroSkills", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true))}));
			if (( skillDef == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/HeroFuseOfferGeneratorBase.hx:21: characters 25-69)");
			}
			int budget = ((int)(global::haxe.lang.Runtime.getField_f(budgetData, "budget", 1329795589, true)));
			// Maps each material id to its summed count across all fuse steps taken.
			object materials = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[0], new double[]{});
			global::haxe.root.Array<object> fuses = ((global::haxe.root.Array<object>)(this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroFuses"}))));
			// Starts at the step after the hero's counter, so a counter of 2 starts at index 3. An
			// index at or past the end of the list gives null, and no steps are taken.
			int fuseIndex = ( ((int)(global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true))) + 1 );
			object fuse = ( (( fuses.length > fuseIndex )) ? (fuses.__get(fuseIndex)) : (null) );
			// Steps are bought in order while each fits the remaining budget, and the first that
			// does not fit ends the loop even if a later one is cheaper. Example: with a budget of
			// 700 and step costs 300 then 500, the first is taken, leaving 400, and the second
			// stops the loop.
			while (( ( fuse != null ) && ( ((int)(global::haxe.lang.Runtime.getField_f(fuse, "realCost", 82918603, true))) <= budget ) )) {
				global::haxe.Log.trace.__hx_invoke2_o(0.0, ("fusion cost = " + global::haxe.lang.Runtime.toString(((object)(((int)(global::haxe.lang.Runtime.getField_f(fuse, "realCost", 82918603, true))))))), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOfferForHero", "evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase", "HeroFuseOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double)(29))}));
				int i = 0;
				// Only the materials listed under the skill def's type are used for a step.
				global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(fuse, "materials", 537638380, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skillDef, "type", 1292432058, true))));
				while (( i < _g1.length )) {
					string mat = global::haxe.lang.Runtime.toString(_g1.__get(i));
					 ++i;
					// New ids start at 0 so the line below can add to them, and the same id across
					// several steps adds up.
					if ( ! ((global::haxe.root.Reflect.hasField(materials, mat))) ) {
						global::haxe.root.Reflect.setField(materials, mat, 0);
					}
					global::haxe.root.Reflect.setField(materials, mat, (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(materials, mat)) + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(fuse, "materials", 537638380, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skillDef, "type", 1292432058, true))), mat))));
				}
				budget -= ((int)(global::haxe.lang.Runtime.getField_f(fuse, "realCost", 82918603, true)));
				fuseIndex = fuseIndex + 1;
				fuse = ( (( fuses.length > fuseIndex )) ? (fuses.__get(fuseIndex)) : (null) );
			}
			// No material means no offer: the method returns null and the remaining budget goes
			// unused.
			if ((global::haxe.root.Reflect.fields(materials).length <= 0)) {
				return default(object);
			}
			global::haxe.Log.trace.__hx_invoke2_o(0.0, ("add fuse materials = " + global::haxe.root.Std.@string(materials)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOfferForHero", "evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase", "HeroFuseOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double)(41))}));
			global::haxe.root.Array<object> packList = new global::haxe.root.Array<object>(new object[]{});
			int i1 = 0;
			global::haxe.root.Array<object> _g2 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(materials);
			while (( i1 < _g2.length )) {
				string matId = global::haxe.lang.Runtime.toString(_g2.__get(i1));
				 ++i1;
				// Each pack entry holds the material id, a false flag and the summed count.
				object addEl = new global::haxe.lang.DynamicObject(new int[]{23515, 1084899632, 1248019663}, new object[]{matId, false, global::haxe.root.Reflect.field(materials, matId)}, new int[0], new double[]{});
				packList.push(addEl);
			}
			global::haxe.Log.trace.__hx_invoke2_o(0.0, ("remaining budget = " + global::haxe.lang.Runtime.toString(((object)(budget)))), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOfferForHero", "evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase", "HeroFuseOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double)(52))}));
			object cfg = this.defs._get(new global::haxe.root.Array<object>(new object[]{"offerSettings", "local", "medalBudget", this.getType()}));
			// The consumables share defaults to 0.2 when no medalBudget entry exists for this
			// type. Chests get the budget minus that share, so the two parts add up to the budget.
			// Example: 401 remaining gives (int)80.2 = 80 for consumables and 321 for chests.
			int coefficientBudget = ((int)((budget * ( (( cfg == null )) ? (0.2) : global::haxe.lang.Runtime.toDouble(cfg) ))));
			object consumablesReward = this.createBoostConsumablesReward(coefficientBudget);
			if ((consumablesReward != default(object))) {
				global::haxe.Log.trace.__hx_invoke2_o(0.0, ((("add consumables = { " + global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(consumablesReward, "id", 23515, true))) + " : " + global::haxe.lang.Runtime.toString(((object)(((int)(global::haxe.lang.Runtime.getField_f(consumablesReward, "count", 1248019663, true)))))) + " }")), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOfferForHero", "evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase", "HeroFuseOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double)(58))}));
				// Consumables join the same list as the materials, after them.
				packList.push(consumablesReward);
			}
			object reward = new global::haxe.lang.DynamicObject(new int[]{758636583}, new object[]{packList}, new int[0], new double[]{});
			global::haxe.root.Array<object> chests = ((global::haxe.root.Array<object>) (this.createChestReward(( budget - coefficientBudget ))));
			if ((chests != default(global::haxe.root.Array<object>))) {
				global::haxe.lang.Runtime.setField(reward, "chests", 974865042, chests);
			}
			// bonusReal becomes realBonus only when it is positive.
			if ((((int)(global::haxe.lang.Runtime.getField_f(budgetData, "bonusReal", 551098781, true)) ) > 0)) {
				global::haxe.lang.Runtime.setField(reward, "realBonus", 985241185, ((int)(global::haxe.lang.Runtime.getField_f(budgetData, "bonusReal", 551098781, true))));
			}
			global::haxe.Log.trace.__hx_invoke2_o(0.0, ("RESULTING REWARDS = " + global::haxe.root.Std.@string(reward)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOfferForHero", "evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase", "HeroFuseOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{((double)(74))}));
			string type = this.getType();
			string typeSlot = this.getTypeSlot();
			string offerTier = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tier, "tier", 1291633954, true));
			// The slot argument is passed to OffersModule with the tier to find the slot actually
			// used; the window starts at time and lasts getPackDuration().
			string availableSlot = this.offers.getAvailableSlot(tier, slot);
			int bonusPct = ((int)(global::haxe.lang.Runtime.getField_f(budgetData, "bonusPct", 310530498, true)));
			double duration = this.getPackDuration();
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object sessionNumber = ( (( self != null )) ? (((object)(global::haxe.lang.Runtime.getField_f(self, "sessionNumber", 294139583, true)))) : (null) );
			object offer = new global::haxe.lang.DynamicObject(new int[]{255585722, 733865508, 958456280, 1291633954, 1292432058}, new object[]{availableSlot, reward, typeSlot, offerTier, type}, new int[]{88341268, 99632527, 790726024, 894630852}, new double[]{( (( sessionNumber != null )) ? (global::haxe.lang.Runtime.toInt(sessionNumber)) : (0) ), time, ( time + duration ), bonusPct});
			// srData is copied from the tier only when present.
			object srData = global::haxe.lang.Runtime.getField(tier, "srData", 1274356329, true);
			if (( srData != null )) {
				global::haxe.lang.Runtime.setField(offer, "srData", 1274356329, srData);
			}
			return offer;
		}
		/// <summary>
		/// Exposes createOfferForHero as a closure bound to this instance; other names go to the
		/// base.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 942444163:
				{
					return new global::haxe.lang.Closure(this, "createOfferForHero", 942444163);
				}
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		/// <summary>
		/// Dynamic calls pass five arguments; the slot is converted to a string and the time to a
		/// double before the typed call.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 942444163:
				{
					return this.createOfferForHero(((object)(dynargs[0])), ((object)(dynargs[1])), ((object)(dynargs[2])), global::haxe.lang.Runtime.toString(((object)(dynargs[3]))), global::haxe.lang.Runtime.toDouble(((object)(dynargs[4]))));
				}
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
		}
	}
}
