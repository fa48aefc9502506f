/*
 * Builds offers that sell heroes whose skills boost the unit types in the player's squads.
 * createOffer lists the unit type of each squad. It maps each unit type to the non-limited heroes
 * whose unitBoost covers it, and also gathers all such heroes into one flat list. When that list
 * is not empty, it builds two closures for tryCreateTwoOffers. One passes the flat list to
 * generateOneHeroOffer; the other passes the unit types and the per-unit map to
 * generateTwoHeroesOffer, which tries to pick a different hero for each squad's unit. Both
 * generators store the offer from tryCreateOfferForHeroes as current only when it is not null.
 */
using System;
using Math = System.Math;

namespace evtedor.modules.offerGenerators
{
	#pragma warning disable
	public class ArmyBoostOfferGenerator : global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase
	{
		
		#pragma warning restore
		public ArmyBoostOfferGenerator(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public ArmyBoostOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, OffersModule offers) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_ArmyBoostOfferGenerator(this, storage, defs, random, offers);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_offerGenerators_ArmyBoostOfferGenerator(global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, OffersModule offers)
		{
			global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroOfferGeneratorBase(__hx_this, storage, defs, random, offers);
			__hx_this.offers = offers;
		}
		
		
		/// <summary>
		/// Reports the army type in the army slot; both values are fixed strings.
		/// </summary>
		public override string getType()
		{
			return "army";
		}
		
		
		public override string getTypeSlot()
		{
			return "army";
		}
		
		
		/// <summary>
		/// A missing self.squads throws, and finding no buffing hero at all means no offer is
		/// built.
		/// </summary>
		public override void createOffer(object tier, string paymentStatus, double time)
		{
			global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object squadsField = ( (self != null) ) ? (global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true)) : (null);
			object squads = null;
			if (squadsField != null)
			{
				squads = squadsField;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/ArmyBoostOfferGenerator.hx:31: characters 22-53)");
			}
			
			global::haxe.root.Array<object> unitTypes = new global::haxe.root.Array<object>();
			int squadIndex = 0;
			// Collects one unit type per squad that has a units entry, read from units.defId; a
			// squad without units is skipped. Two squads with the same unit give that type twice,
			// and the repeat later earns that type a second pick.
			global::haxe.root.Array<object> squadIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			while (squadIndex < squadIds.length)
			{
				object units = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(squads, global::haxe.lang.Runtime.toString(squadIds.__get(squadIndex++))), "units", 652700015, true);
				if (units != null)
				{
					unitTypes.push(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true)));
				}
			}
			
			global::haxe.root.Array<object> allBuffingHeroes = new global::haxe.root.Array<object>(new object[]{});
			object heroesForUnits = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			int unitIndex = 0;
			while (unitIndex < unitTypes.length)
			{
				string unitType = global::haxe.lang.Runtime.toString(unitTypes.__get(unitIndex));
				++unitIndex;
				// heroesForUnits gets one empty list per distinct unit type; for example,
				// unitTypes [archer, archer, knight] gives the keys archer and knight.
				if (!global::haxe.root.Reflect.hasField(heroesForUnits, unitType))
				{
					global::haxe.root.Array<object> unitHeroes = new global::haxe.root.Array<object>();
					global::haxe.root.Reflect.setField(heroesForUnits, unitType, unitHeroes);
				}
			}
			
			object heroDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes"}));
			object skillDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroSkills"}));
			int heroIndex = 0;
			global::haxe.root.Array<object> heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroDefs);
			while (heroIndex < heroIds.length)
			{
				string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
				++heroIndex;
				// Heroes with a true limited flag are skipped; a missing flag means not limited.
				object limited = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(heroDefs, heroId), "limited", 250870874, true);
				if (limited != null && global::haxe.lang.Runtime.toBool(limited))
				{
					continue;
				}
				
				int effectIndex = 0;
				global::haxe.root.Array<object> effects = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(skillDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(heroDefs, heroId), "skillId", 857480140, true))), "effects", 776725698, true)) );
				while (effectIndex < effects.length)
				{
					object effect = effects.__get(effectIndex);
					++effectIndex;
					// Only the first field name of the effect is checked, so the effect kind must
					// be its first key.
					if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(effect).__get(0)) == "unitBoost")
					{
						object boost = global::haxe.lang.Runtime.getField(effect, "unitBoost", 903556607, true);
						// A unitBoost without unitId applies to any unit, so the hero is added
						// under every unit type present. With a unitId, the hero is added only
						// under that one type.
						bool anyUnit = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(boost, "unitId", 1670689663, true)) == null;
						int keyIndex = 0;
						// The keys of heroesForUnits are the distinct unit types of the player's
						// squads, and they are read again for each matching effect.
						global::haxe.root.Array<object> boostedUnits = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesForUnits);
						while (keyIndex < boostedUnits.length)
						{
							string boostedUnit = global::haxe.lang.Runtime.toString(boostedUnits.__get(keyIndex));
							++keyIndex;
							if (anyUnit)
							{
								// The indexOf guards keep each hero once per unit list and once in
								// allBuffingHeroes, even when several effects match.
								if (((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(heroesForUnits, boostedUnit)) ).indexOf(heroId, null) == -1)
								{
									((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(heroesForUnits, boostedUnit)) ).push(heroId);
								}
								
								if (allBuffingHeroes.indexOf(heroId, null) == -1)
								{
									allBuffingHeroes.push(heroId);
								}
							}
							else
							{
								string unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(boost, "unitId", 1670689663, true));
								if (unitId == null)
								{
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/ArmyBoostOfferGenerator.hx:63: characters 46-65)");
								}
								
								if (unitId == boostedUnit)
								{
									if (((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(heroesForUnits, boostedUnit)) ).indexOf(heroId, null) == -1)
									{
										((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(heroesForUnits, boostedUnit)) ).push(heroId);
									}
									
									if (allBuffingHeroes.indexOf(heroId, null) == -1)
									{
										allBuffingHeroes.push(heroId);
									}
								}
							}
						}
					}
				}
			}
			
			// Both lists are logged before the empty check.
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("heroesForUnits = ", global::haxe.root.Std.@string(heroesForUnits)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOffer", "evtedor.modules.offerGenerators.ArmyBoostOfferGenerator", "ArmyBoostOfferGenerator.hx"}, new int[]{1981972957}, new double[]{77.0}));
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("allBuffingHeroes = ", global::haxe.root.Std.@string(allBuffingHeroes)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOffer", "evtedor.modules.offerGenerators.ArmyBoostOfferGenerator", "ArmyBoostOfferGenerator.hx"}, new int[]{1981972957}, new double[]{78.0}));
			// A hero counts as buffing only if it matched a unit type the player has, so an empty
			// list means no offer.
			if (allBuffingHeroes.length == 0)
			{
				return;
			}
			
			double duration = this.getPackDuration();
			// The single-hero closure gets the flat list, and the bundle closure gets the unit
			// types and the per-unit map. Both share the pack duration read once above.
			this.tryCreateTwoOffers(new global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator_createOffer_83__Fun(time, tier, paymentStatus, duration, allBuffingHeroes, _gthis), new global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator_createOffer_84__Fun(unitTypes, time, tier, paymentStatus, heroesForUnits, duration, _gthis));
		}
		
		
		/// <summary>
		/// Picks one hero through chooseHeroForOffer and offers it with the local1 tag; a null
		/// offer leaves the current offer as it was.
		/// </summary>
		public virtual void generateOneHeroOffer(global::haxe.root.Array<object> allBuffingHeroes, object tier, string paymentStatus, double time, double duration)
		{
			object offer = this.tryCreateOfferForHeroes(this.chooseHeroForOffer(allBuffingHeroes), false, tier, "local1", paymentStatus, time, duration);
			if (offer == null)
			{
				return;
			}
			
			this.offers.setCurrentOffer(offer);
		}
		
		
		/// <summary>
		/// Walks the unit types in squad order and tries to choose one hero for each entry,
		/// preferring heroes not yet chosen.
		/// </summary>
		public virtual void generateTwoHeroesOffer(global::haxe.root.Array<object> unitTypes, object heroesForUnits, object tier, string paymentStatus, double time, double duration)
		{
			// remainingHeroes comes from copyObjectDynamic and is the map that picks are removed
			// from; heroesForUnits is read only in the fallback branch.
			object remainingHeroes = global::evtedor.core.CopyObject.copyObjectDynamic(heroesForUnits);
			global::haxe.root.Array<object> chosenHeroes = new global::haxe.root.Array<object>();
			int unitIndex = 0;
			while (unitIndex < unitTypes.length)
			{
				string unitType = global::haxe.lang.Runtime.toString(unitTypes.__get(unitIndex));
				++unitIndex;
				global::haxe.Log.trace.__hx_invoke2_o(0.0, unitType, 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"generateTwoHeroesOffer", "evtedor.modules.offerGenerators.ArmyBoostOfferGenerator", "ArmyBoostOfferGenerator.hx"}, new int[]{1981972957}, new double[]{102.0}));
				// If this unit type still has unchosen heroes, one is drawn at random and then
				// removed from every unit type's remaining list. A hero that buffs several types
				// is thus not drawn twice through this branch: if hero A buffs archer and knight,
				// picking A for archer leaves knight to choose among its other heroes.
				if (((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(remainingHeroes, unitType)) ).length > 0)
				{
					global::haxe.root.Array<object> candidates = ((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(remainingHeroes, unitType)) );
					int candidateCount = candidates.length;
					string heroId = global::haxe.lang.Runtime.toString(candidates.__get(((int) (this.random.random() * candidateCount) )));
					chosenHeroes.push(heroId);
					int otherIndex = 0;
					while (otherIndex < unitTypes.length)
					{
						string otherUnit = global::haxe.lang.Runtime.toString(unitTypes.__get(otherIndex));
						++otherIndex;
						// The indexOf check confines removal to the unit types whose lists
						// actually contain the picked hero.
						if (((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(remainingHeroes, otherUnit)) ).indexOf(heroId, null) != -1)
						{
							((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(remainingHeroes, otherUnit)) ).@remove(heroId);
						}
					}
				}
				else if (((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(heroesForUnits, unitType)) ).length > 0)
				{
					// When every hero for this type is already taken, one is drawn from the full
					// list for the type, which can repeat a hero already chosen.
					global::haxe.root.Array<object> candidates = ((global::haxe.root.Array<object>) (global::haxe.root.Reflect.@field(heroesForUnits, unitType)) );
					int candidateCount = candidates.length;
					chosenHeroes.push(global::haxe.lang.Runtime.toString(candidates.__get(((int) (this.random.random() * candidateCount) ))));
				}
				else
				{
					// A unit type with no buffing hero adds no pick and is only logged.
					global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("No heroes for buffing ", unitType), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"generateTwoHeroesOffer", "evtedor.modules.offerGenerators.ArmyBoostOfferGenerator", "ArmyBoostOfferGenerator.hx"}, new int[]{1981972957}, new double[]{115.0}));
				}
			}
			
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("heroes for second offer = ", global::haxe.root.Std.@string(chosenHeroes)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"generateTwoHeroesOffer", "evtedor.modules.offerGenerators.ArmyBoostOfferGenerator", "ArmyBoostOfferGenerator.hx"}, new int[]{1981972957}, new double[]{117.0}));
			// Fewer than two picks means no bundle is offered.
			if (chosenHeroes.length < 2)
			{
				return;
			}
			
			// minCount is 2 here because at least two heroes were picked. keepCount is 2 plus a
			// random share of the surplus: with 4 picks and a random value of 0.4 it is 2 +
			// (int)(0.4 * 3) = 3.
			int minCount = ((int) (Math.Min(2.0, ((double) (chosenHeroes.length) ))) );
			int totalCount = chosenHeroes.length;
			int keepCount = minCount + ((int) (this.random.random() * (totalCount - minCount + 1)) );
			// Random entries are spliced out one at a time until exactly keepCount remain; with 4
			// picks and keepCount 3, one random entry is removed.
			while (chosenHeroes.length - keepCount > 0)
			{
				int currentCount = chosenHeroes.length;
				chosenHeroes.splice(((int) (this.random.random() * currentCount) ), 1);
			}
			
			// The bundle is tagged local2 and stored as the current offer only when an offer comes
			// back.
			object offer = this.tryCreateOfferForHeroes(chosenHeroes, false, tier, "local2", paymentStatus, time, duration);
			if (offer == null)
			{
				return;
			}
			
			this.offers.setCurrentOffer(offer);
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			// Each method hash returns a closure bound to this instance; other hashes go to the
			// base class.
			switch (hash)
			{
				case 881872253:
				{
					return new global::haxe.lang.Closure(this, "generateTwoHeroesOffer", 881872253);
				}
				
				
				case 913236689:
				{
					return new global::haxe.lang.Closure(this, "generateOneHeroOffer", 913236689);
				}
				
				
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
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			// The bundle generator takes six dynamic arguments here; the second is the per-unit
			// map, passed through without conversion.
			switch (hash)
			{
				case 529244784:
				case 1454316800:
				case 1595188366:
				{
					return global::haxe.lang.Runtime.slowCallField(this, @field, dynargs);
				}
				
				
				case 881872253:
				{
					this.generateTwoHeroesOffer(((global::haxe.root.Array<object>) (dynargs[0]) ), dynargs[1], dynargs[2], global::haxe.lang.Runtime.toString(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]), global::haxe.lang.Runtime.toDouble(dynargs[5]));
					break;
				}
				
				
				case 913236689:
				{
					this.generateOneHeroOffer(((global::haxe.root.Array<object>) (dynargs[0]) ), dynargs[1], global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			return default(object);
		}
		
	}
	#pragma warning disable
	/// <summary>
	/// Deferred call to generateOneHeroOffer on the flat hero list, tier, payment status, time and
	/// duration captured in createOffer.
	/// </summary>
	public class ArmyBoostOfferGenerator_createOffer_83__Fun : global::haxe.lang.Function
	{
		
		#pragma warning restore
		public ArmyBoostOfferGenerator_createOffer_83__Fun(double time, object tier, string paymentStatus, double duration, global::haxe.root.Array<object> allBuffingHeroes, global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator _gthis) : base(((int) (0) ), ((int) (0) ))
		{
			this.time = time;
			this.tier = tier;
			this.paymentStatus = paymentStatus;
			this.duration = duration;
			this.allBuffingHeroes = allBuffingHeroes;
			this._gthis = _gthis;
		}
		
		
		#pragma warning restore
		public double time;
		
		public object tier;
		
		public string paymentStatus;
		
		public double duration;
		
		public global::haxe.root.Array<object> allBuffingHeroes;
		
		public global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator _gthis;
		
		public override object __hx_invoke0_o()
		{
			this._gthis.generateOneHeroOffer(this.allBuffingHeroes, this.tier, this.paymentStatus, this.time, this.duration);
			return default(object);
		}
		
	}
}


namespace evtedor.modules.offerGenerators
{
	#pragma warning disable
	/// <summary>
	/// Deferred call to generateTwoHeroesOffer with the unit types and per-unit hero map captured
	/// in createOffer, plus the shared tier, payment status, time and duration.
	/// </summary>
	public class ArmyBoostOfferGenerator_createOffer_84__Fun : global::haxe.lang.Function
	{
		
		#pragma warning restore
		public ArmyBoostOfferGenerator_createOffer_84__Fun(global::haxe.root.Array<object> unitTypes, double time, object tier, string paymentStatus, object heroesForUnits, double duration, global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator _gthis) : base(((int) (0) ), ((int) (0) ))
		{
			this.unitTypes = unitTypes;
			this.time = time;
			this.tier = tier;
			this.paymentStatus = paymentStatus;
			this.heroesForUnits = heroesForUnits;
			this.duration = duration;
			this._gthis = _gthis;
		}
		
		
		#pragma warning restore
		public global::haxe.root.Array<object> unitTypes;
		
		public double time;
		
		public object tier;
		
		public string paymentStatus;
		
		public object heroesForUnits;
		
		public double duration;
		
		public global::evtedor.modules.offerGenerators.ArmyBoostOfferGenerator _gthis;
		
		public override object __hx_invoke0_o()
		{
			this._gthis.generateTwoHeroesOffer(this.unitTypes, this.heroesForUnits, this.tier, this.paymentStatus, this.time, this.duration);
			return default(object);
		}
		
	}
}
