/*
 * Builds hero upgrade offers for subclasses that supply getType, getTypeSlot and the budget and
 * reward helpers of OfferGeneratorBase. chooseHeroForOffer narrows a candidate list to one hero.
 * It avoids the hero last picked for the same type and saves the new pick in storage under
 * self.offers.lastOfferHeroes. tryCreateOfferForHeroes turns a hero list into an offer object: it
 * spends the budget first on an optional builder, then on fuse levels shared evenly by the heroes,
 * and splits the rest between boost consumables and a chest. tryCreateTwoOffers runs one or both
 * offer factories depending on isScientificRevenue.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;

namespace evtedor.modules.offerGenerators
{
	public class HeroOfferGeneratorBase : OfferGeneratorBase
	{
		
		public HeroOfferGeneratorBase(EmptyObject empty) : base(EmptyObject.EMPTY)
		{
		}
		
		
		public HeroOfferGeneratorBase(DataStorage storage, DefStorage defs, RandomModule random, OffersModule offers) : base(EmptyObject.EMPTY)
		{
			HeroOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroOfferGeneratorBase(this, storage, defs, random, offers);
		}
		
		
		/// <summary>
		/// Shared setup called by the four-argument constructor; it passes the same values to the
		/// base helper, with storage moved to last place as that helper's call takes it.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_offerGenerators_HeroOfferGeneratorBase(HeroOfferGeneratorBase __hx_this, DataStorage storage, DefStorage defs, RandomModule random, OffersModule offers)
		{
			OfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_OfferGeneratorBase(__hx_this, defs, random, offers, storage);
		}
		
		
		/// <summary>
		/// With fewer than two entries, returns the input array itself and records no pick.
		/// Otherwise drops the hero last chosen for this type if present and picks one at random;
		/// the splice changes the caller's array, and at least one entry always remains to pick
		/// from.
		/// </summary>
		public virtual Array chooseHeroForOffer(Array heroes)
		{
			if (heroes.length < 2)
			{
				return heroes;
			}
			
			string type = this.getType();
			object self = Runtime.getField(((DataStorage) (this.storage) ).data, "self", 1280347020, true);
			object offersData = ( (self != null) ? (Runtime.getField(self, "offers", 1614086999, true)) : (null) );
			object lastOfferHeroes = ( (offersData != null) ? (Runtime.getField(offersData, "lastOfferHeroes", 2128091886, true)) : (null) );
			string savedId = ( (lastOfferHeroes != null) ? (Runtime.toString(Reflect.@field(lastOfferHeroes, type))) : (null) );
			if (savedId != null)
			{
				int idx = heroes.indexOf(savedId, null);
				if (idx != - 1)
				{
					heroes.splice(idx, 1);
				}
				
			}
			
			// Scales the random value by the list length and truncates; e.g. three heroes and a
			// value of 0.7 give 2.1, so index 2.
			int heroIndex = ( (int) (( (double) (this.random.random()) * ((double) (heroes.length)) )) );
			
			string heroId = Runtime.toString(( (Array) (heroes) ).__get(heroIndex));
			
			((DataStorage) (this.storage) )._set(new Array(new object[]{"self", "offers", "lastOfferHeroes", type}), heroId);
			
			return new Array(new object[]{heroId});
		}
		
		
		/// <summary>
		/// With scientific revenue on, runs only one factory: the first when random() is below 0.5,
		/// the second otherwise. Without it, runs both, first then second.
		/// </summary>
		public virtual void tryCreateTwoOffers(Function offerOneFactory, Function offerTwoFactory)
		{
			if (this.isScientificRevenue())
			{
				if (this.random.random() < 0.5)
				{
					offerOneFactory.__hx_invoke0_o();
				}
				else
				{
					offerTwoFactory.__hx_invoke0_o();
				}
				
			}
			else
			{
				offerOneFactory.__hx_invoke0_o();
				offerTwoFactory.__hx_invoke0_o();
			}
			
		}
		
		
		/// <summary>
		/// Returns null when heroes is empty or when the per-hero budget cannot pay even the first
		/// fuse step; otherwise returns a new offer object.
		/// </summary>
		public virtual object tryCreateOfferForHeroes(Array heroes, bool addBuilder, object tier, string slot, string paymentStatus, double time, double duration)
		{
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "heroes = " + global::haxe.root.Std.@string(heroes) ), ((double) (0) ), new DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryCreateOfferForHeroes", "evtedor.modules.offerGenerators.HeroOfferGeneratorBase", "HeroOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{47}));
			if (heroes.length == 0)
			{
				return null;
			}
			
			object reward = new DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			
			object offerBudget = this.generateOfferBudget(tier, paymentStatus);
			
			int budget = ( (int) (Runtime.getField_f(offerBudget, "budget", 1329795589, true)) );
			
			// The builder definition is required even when addBuilder is false; a missing entry
			// throws.
			object buildersBase = this.defs._get(new Array(new object[]{"mapItems", "buildersBase"}));
			if (buildersBase == null)
			{
				throw HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/HeroOfferGeneratorBase.hx:54: characters 31-84)");
			}
			
			// Only the first builder level's upgrade is used; its real cost is what the builder
			// takes out of the budget.
			object upgrade = Runtime.getField(((Array) (Runtime.getField(buildersBase, "levels", 609205871, true)) ).__get(0), "upgrade", 1664201884, true);
			
			if (addBuilder && upgrade != null)
			{
				Runtime.setField(reward, "builders", 1405410552, new DynamicObject(new int[]{1889843813, 1932874654}, new object[]{"novice_pack_builder_name", "novice_pack_builder_desc"}, new int[]{}, new double[]{}));
				budget -= Runtime.toInt(Reflect.@field(Runtime.getField(upgrade, "cost", 1103412813, true), "real"));
			}
			
			// Integer division, so any remainder stays in the shared budget; e.g. 1000 for 3
			// heroes gives 333 each.
			int budgetPerHero = budget / heroes.length;
			
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "budgetPerHero = " + global::haxe.lang.Runtime.toString(budgetPerHero) ), ((double) (0) ), new DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryCreateOfferForHeroes", "evtedor.modules.offerGenerators.HeroOfferGeneratorBase", "HeroOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{65}));
			
			int levelIndex = 0;
			
			int cost = 0;
			
			{
				int _g1 = 0;
				
				// Walks the fuse definitions in order, adding each realCost to a running total and
				// stopping before the total would exceed budgetPerHero. E.g. costs 100, 200, 400
				// with 350 per hero: 100 fits, 300 fits, 700 does not, so cost is 300 and
				// levelIndex is 1.
				Array _g = ((Array) (this.defs._get(new Array(new object[]{"heroFuses"}))) );
				
				while (_g1 < ((int) (_g.length) ))
				{
					var index = _g1++;
					int costOfFuse = ( cost + Runtime.toInt(Runtime.getField(_g.__get(index), "realCost", 82918603, true)) );
					if (costOfFuse > budgetPerHero)
					{
						break;
					}
					
					cost = costOfFuse;
					
					levelIndex = index;
				}
				
			}
			
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "cost = " + global::haxe.lang.Runtime.toString(cost) ), ((double) (0) ), new DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryCreateOfferForHeroes", "evtedor.modules.offerGenerators.HeroOfferGeneratorBase", "HeroOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{76}));
			
			// A cost of zero means the first fuse step was already over budget, so no offer is
			// made.
			if (cost <= 0)
			{
				return null;
			}
			
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(budgetPerHero), " | "), global::haxe.lang.Runtime.toString(levelIndex) ), " | " ) + global::haxe.lang.Runtime.toString(cost) ), ((double) (0) ), new DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryCreateOfferForHeroes", "evtedor.modules.offerGenerators.HeroOfferGeneratorBase", "HeroOfferGeneratorBase.hx"}, new int[]{1981972957}, new double[]{80}));
			
			Array mergingHeroes = new Array();
			
			{
				int _g11 = 0;
				
				while (_g11 < heroes.length)
				{
					// Every hero must have a definition under heroes, or the method throws before
					// its entry is built.
					string heroId = Runtime.toString(heroes.__get(_g11));
					_g11++;
					if (this.defs._get(new Array(new object[]{"heroes", heroId})) != null)
					{
					}
					else
					{
						throw HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/HeroOfferGeneratorBase.hx:85: characters 23-57)");
					}
					
					// Each entry carries the hero id, a nested object holding the shared
					// levelIndex, and the flag true.
					mergingHeroes.push(new DynamicObject(new int[]{23515, 922232611, 1084899632}, new object[]{heroId, new DynamicObject(new int[]{245947224}, new object[]{levelIndex}, new int[]{}, new double[]{}), true}, new int[]{}, new double[]{}));
				}
				
			}
			
			Runtime.setField(reward, "heroes", 138740456, mergingHeroes);
			
			// This is the share of the leftover budget spent on boost consumables, read per type
			// from offerSettings.local.medalBudget and defaulting to 0.2.
			double medalPct = ( (Runtime.eq(this.defs._get(new Array(new object[]{"offerSettings", "local", "medalBudget", this.getType()})), null) ) ? ( 0.2 ) : ( Runtime.toDouble(this.defs._get(new Array(new object[]{"offerSettings", "local", "medalBudget", this.getType()}))) ) );
			
			// The leftover is the budget after the builder, minus the fuse cost paid for every
			// hero. E.g. budget 1000, cost 300 and two heroes leave 400; at 0.2 that is 80 for
			// consumables and 320 for the chest.
			budget -= cost * heroes.length;
			
			object boostCons = this.createBoostConsumablesReward(((int) (( (double) (budget) * medalPct )) ));
			
			if (boostCons != null)
			{
				Runtime.setField(reward, "heroBoostConsumables", 758636583, new Array(new object[]{boostCons}));
			}
			
			Array chest = this.createChestReward(((int) (( (double) (budget) * ( 1 - medalPct ) )) ));
			
			if (chest != null)
			{
				Runtime.setField(reward, "chests", 974865042, chest);
			}
			
			if (((int) (Runtime.getField_f(offerBudget, "bonusReal", 551098781, true)) ) > 0)
			{
				Runtime.setField(reward, "realBonus", 985241185, ( (int) (Runtime.getField_f(offerBudget, "bonusReal", 551098781, true)) ));
			}
			
			string type = this.getType();
			string typeSlot = this.getTypeSlot();
			string tierString = Runtime.toString(Runtime.getField(tier, "tier", 1291633954, true));
			string slotToUse = this.offers.getAvailableSlot(tier, slot);
			object self = Runtime.getField(((DataStorage) (this.storage) ).data, "self", 1280347020, true);
			object sessionNumber = ( (self != null) ? ((object) (Runtime.getField_f(self, "sessionNumber", 294139583, true))) : (null) );
			
			// The numeric fields hold the session number (0 when self or the number is missing),
			// the start time, the end time time + duration, and bonusPct truncated to int.
			object offer = new DynamicObject(new int[]{255585722, 733865508, 958456280, 1291633954, 1292432058}, new object[]{slotToUse, reward, typeSlot, tierString, type}, new int[]{88341268, 99632527, 790726024, 894630852}, new double[]{( (sessionNumber != null) ? ( ((double) (Runtime.toInt(sessionNumber))) ) : ( ((double) (0)) ) ), time, ( time + duration ), ( (int) (Runtime.getField_f(offerBudget, "bonusPct", 310530498, true)) )});
			
			object testType = Runtime.getField(tier, "srData", 1274356329, true);
			if (testType != null)
			{
				Runtime.setField(offer, "srData", 1274356329, testType);
			}
			
			return offer;
		}
		
		
		/// <summary>
		/// Resolves this class's three methods by hash to closures bound to this instance; any
		/// other hash falls through to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 916374156:
					{
						return new Closure(this, "tryCreateOfferForHeroes", 916374156);
					}
					
					
					case 361662572:
					{
						return new Closure(this, "tryCreateTwoOffers", 361662572);
					}
					
					
					case 764672356:
					{
						return new Closure(this, "chooseHeroForOffer", 764672356);
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Unpacks dynamic arguments in declaration order with runtime conversions;
		/// tryCreateTwoOffers has no result, so it breaks out and the call returns null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 916374156:
				{
					return this.tryCreateOfferForHeroes(((Array) (dynargs[0]) ), Runtime.toBool(dynargs[1]), dynargs[2], global::haxe.lang.Runtime.toString(dynargs[3]), global::haxe.lang.Runtime.toString(dynargs[4]), ((double) (global::haxe.lang.Runtime.toDouble(dynargs[5])) ), ((double) (global::haxe.lang.Runtime.toDouble(dynargs[6])) ));
				}
				
				
				case 361662572:
				{
					this.tryCreateTwoOffers(((Function) (dynargs[0]) ), ((Function) (dynargs[1]) ));
					break;
				}
				
				
				case 764672356:
				{
					return this.chooseHeroForOffer(((Array) (dynargs[0]) ));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
	}
}
