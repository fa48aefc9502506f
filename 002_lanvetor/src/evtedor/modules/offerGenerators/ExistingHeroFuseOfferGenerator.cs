/*
 * Offers a fusion step for a hero the player already owns. createOffer gets a budget from
 * generateOfferBudget and keeps the owned heroes that still have a next entry in the heroFuses def
 * array. It sorts them by experience and copies the top fuseSelectionHeroCount into a local object
 * keyed by hero id. selectHeroFromArray then draws heroes at random from that object and discards
 * any whose next fuse costs more than the budget. The chosen hero goes through createOfferForHero
 * to OffersModule.setCurrentOffer.
 */
using System;
using evtedor.core;
using evtedor.modules.offerGenerators;
using haxe.root;

namespace evtedor.modules.offerGenerators {
	public class ExistingHeroFuseOfferGenerator : global::evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase {
		
		public ExistingHeroFuseOfferGenerator(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public ExistingHeroFuseOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers) : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.ExistingHeroFuseOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_ExistingHeroFuseOfferGenerator(this, storage, defs, random, offers);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_offerGenerators_ExistingHeroFuseOfferGenerator(global::evtedor.modules.offerGenerators.ExistingHeroFuseOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers) {
			global::evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroFuseOfferGeneratorBase(__hx_this, storage, defs, random, offers);
			__hx_this.offers = offers;
		}
		
		
		public override string getType() {
			return "existingHero";
		}
		
		
		public override string getTypeSlot() {
			return "heroBoost";
		}
		
		
		/// <summary>
		/// tier and paymentStatus both feed generateOfferBudget, but only tier reaches
		/// createOfferForHero.
		/// </summary>
		public override void createOffer(object tier, string paymentStatus, double time) {
			object offerBudget = this.generateOfferBudget(tier, paymentStatus);
			object selectedHeroes = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			// heroFuses is an array indexed by fusion step, and its length limits which heroes can
			// still be offered.
			global::haxe.root.Array<object> exHeroesInOffer = ((global::haxe.root.Array<object>) (this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroFuses"}))) );
			object localSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object localHeroes = ( (localSelf != null) ? global::haxe.lang.Runtime.getField(localSelf, "heroes", 138740456, true) : default(object) );
			object tmp = default(object);
			// A missing self or self.heroes throws. An empty heroes object leads to an empty
			// selection and no offer.
			if ((localHeroes != null)) {
				tmp = localHeroes;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/ExistingHeroFuseOfferGenerator.hx:34: characters 22-53)");
			}
			
			global::haxe.root.Array<object> availableHeroes = new global::haxe.root.Array<object>(new object[]{});
			{
				int _g_current = 0;
				global::haxe.root.Array<object> _g_keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(tmp);
				while ((_g_current < _g_keys.length)) {
					string key = global::haxe.lang.Runtime.toString(_g_keys.__get(_g_current));
					_g_current = (_g_current + 1);
					// Heroes with fusionCounter at or above heroFuses.length - 1 have no next step
					// and are skipped. For example, with 5 entries, counters 0 to 3 remain, so
					// fusionCounter + 1 in selectHeroFromArray stays within 1 to 4.
					if ((((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.@field(tmp, key), "fusionCounter", 245947224, true)) ) >= ( (exHeroesInOffer.length - 1) ))) {
						continue;
					}
					
					// Keys are stored as integers so the comparator can break exp ties by numeric
					// id.
					availableHeroes.push(((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(key))) ));
				}
				
			}
			
			// The sort puts higher exp first and breaks ties by ascending id, so the cut below
			// keeps the most experienced heroes.
			availableHeroes.sort(new global::evtedor.modules.offerGenerators.ExistingHeroFuseOfferGenerator_createOffer_41__Fun(tmp));
			{
				int _g1 = 0;
				// The selection holds at most fuseSelectionHeroCount heroes, fewer when fewer are
				// eligible; the setting is truncated to int.
				int _g2 = ((int) (global::System.Math.Min(((double) (availableHeroes.length) ), ((double) (((int) (global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array<object>(new object[]{"offerSettings", "local", "fuseSelectionHeroCount"}))))) ) ))) );
				while ((_g1 < _g2)) {
					int index = _g1++;
					// Entries are keyed by the id's string form, matching the storage keys. They
					// live in the local selectedHeroes object, so removals in selectHeroFromArray
					// do not touch the storage heroes object.
					global::haxe.root.Reflect.setField(selectedHeroes, global::haxe.root.Std.@string(availableHeroes.__get(index)), global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.@field(tmp, global::haxe.root.Std.@string(availableHeroes.__get(index)))));
				}
				
			}
			
			{
				global::haxe.Log.trace.__hx_invoke2_o(0.0, (global::haxe.lang.Runtime.concat("selecting from ", global::haxe.root.Std.@string(selectedHeroes))), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOffer", "evtedor.modules.offerGenerators.ExistingHeroFuseOfferGenerator", "ExistingHeroFuseOfferGenerator.hx"}, new int[]{1981972957}, new double[]{54.0}));
			}
			
			// The budget is truncated to int before it is compared with realCost.
			object selectedHero = this.selectHeroFromArray(selectedHeroes, ((int) (global::haxe.lang.Runtime.getField_f(offerBudget, "budget", 1329795589, true)) ));
			// If no hero in the selection is affordable, no offer is set.
			if ((selectedHero == null)) {
				return;
			}
			
			this.offers.setCurrentOffer(this.createOfferForHero(selectedHero, offerBudget, tier, "local1", time));
		}
		
		
		/// <summary>
		/// Returns null once heroes has no fields, which also ends the recursion below.
		/// </summary>
		public virtual object selectHeroFromArray(object heroes, int budget) {
			if ((global::haxe.root.Reflect.fields(heroes).length <= 0)) {
				return null;
			}
			
			global::haxe.root.Array<object> exHeroesInOffer = ((global::haxe.root.Array<object>) (this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroFuses"}))) );
			global::evtedor.modules.RandomModule rand = this.random;
			global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
			int maxRange = keys.length;
			// Picks a random key; for example, with 3 keys and random() 0.5, the index is int(1.5)
			// = 1.
			string id = global::haxe.lang.Runtime.toString(keys.__get(((int) ((rand.random() * maxRange)) )));
			object hero = global::haxe.root.Reflect.@field(heroes, id);
			// The candidate's next fuse is heroFuses at fusionCounter + 1; an index past the end
			// counts as no offer.
			int index = ( ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ) + 1 );
			object offer = ((  ((exHeroesInOffer.length > index))  ) ? (exHeroesInOffer.__get(index)) : (default(object)) );
			// A missing or unaffordable next fuse deletes the hero from the passed object and
			// retries. Each retry removes one key, so there are at most as many retries as heroes.
			// For example, budget 100 and realCost 150 drop that hero.
			if (( (offer == null) || (((int) (global::haxe.lang.Runtime.getField_f(offer, "realCost", 82918603, true)) ) > budget) )) {
				global::haxe.root.Reflect.deleteField(heroes, id);
				return this.selectHeroFromArray(heroes, budget);
			}
			
			{
				global::haxe.Log.trace.__hx_invoke2_o(0.0, (global::haxe.lang.Runtime.concat("selected hero id = ", id)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"selectHeroFromArray", "evtedor.modules.offerGenerators.ExistingHeroFuseOfferGenerator", "ExistingHeroFuseOfferGenerator.hx"}, new int[]{1981972957}, new double[]{74.0}));
			}
			
			// Returns the entry taken from the passed heroes object.
			return hero;
		}
		
		
		/// <summary>
		/// Method hashes return bound Closures; every other hash goes to the base.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1454316800:
				{
					return new global::haxe.lang.Closure(this, "createOffer", 1454316800);
				}
				
				
				case 1595188366:
				{
					return new global::haxe.lang.Closure(this, "getTypeSlot", 1595188366);
				}
				
				
				case 529244784:
				{
					return new global::haxe.lang.Closure(this, "getType", 529244784);
				}
				
				
				case 2095921113:
				{
					return new global::haxe.lang.Closure(this, "selectHeroFromArray", 2095921113);
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Overridden base methods go through slowCallField. selectHeroFromArray is called directly
		/// with its budget converted to int, and every case returns its own result.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 529244784:
				case 1454316800:
				case 1595188366:
				{
					return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
				}
				
				
				case 2095921113:
				{
					return this.selectHeroFromArray(dynargs[0], global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
		}
		
	}
}
