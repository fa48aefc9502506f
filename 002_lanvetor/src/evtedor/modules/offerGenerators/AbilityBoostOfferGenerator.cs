/*
 * Builds offers that sell heroes whose skill boosts an ability the player already has. createOffer
 * collects candidate heroes from the player's actions and from the hero and skill definitions,
 * then logs the list. If the list is not empty, it hands two closures to tryCreateTwoOffers: one
 * wraps generateOneHeroOffer and the other wraps generateTwoHeroesOffer. Both closures capture the
 * same hero list, tier, payment status, time and pack duration, held by the two small Function
 * classes at the end. Each generator passes its chosen heroes to tryCreateOfferForHeroes and
 * stores the result as the current offer only when it is not null.
 */
using System;
using Math = System.Math;

namespace evtedor.modules.offerGenerators
{
	#pragma warning disable
	public class AbilityBoostOfferGenerator : global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase
	{
		
		#pragma warning restore
		public AbilityBoostOfferGenerator(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
		}
		
		
		public AbilityBoostOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, OffersModule offers) : base(global::haxe.lang.EmptyObject.EMPTY)
		{
			global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_AbilityBoostOfferGenerator(this, storage, defs, random, offers);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_offerGenerators_AbilityBoostOfferGenerator(global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, RandomModule random, OffersModule offers)
		{
			global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroOfferGeneratorBase(__hx_this, storage, defs, random, offers);
			__hx_this.offers = offers;
		}
		
		
		/// <summary>
		/// getType and getTypeSlot return fixed strings; this generator reports the ability type in
		/// the army slot.
		/// </summary>
		public override string getType()
		{
			return "ability";
		}
		
		
		public override string getTypeSlot()
		{
			return "army";
		}
		
		
		/// <summary>
		/// Returns without creating anything when no hero qualifies; a missing self.actions throws
		/// instead.
		/// </summary>
		public override void createOffer(object tier, string paymentStatus, double time)
		{
			global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object actionsField = ( (self != null) ) ? (global::haxe.lang.Runtime.getField(self, "actions", 1731068925, true)) : (null);
			object actions = null;
			if (actionsField != null)
			{
				actions = actionsField;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/AbilityBoostOfferGenerator.hx:31: characters 25-57)");
			}
			// ownedAbilities starts as the keys of the player's actions. The loop below drops
			// every id whose action definition has no levels field. Ids found only in the
			// definitions are not in this list, so removing them changes nothing.
			global::haxe.root.Array<object> ownedAbilities = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(actions);
			object actionDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"actions"}));
			int actionIndex = 0;
			global::haxe.root.Array<object> actionIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(actionDefs);
			while (actionIndex < actionIds.length)
			{
				string actionId = global::haxe.lang.Runtime.toString(actionIds.__get(actionIndex));
				++actionIndex;
				if (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(actionDefs, actionId), "levels", 609205871, true) == null)
				{
					ownedAbilities.@remove(actionId);
				}
			}
			
			global::haxe.root.Array<object> heroesForAblis = new global::haxe.root.Array<object>();
			object heroDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes"}));
			object skillDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroSkills"}));
			int heroIndex = 0;
			global::haxe.root.Array<object> heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroDefs);
			while (heroIndex < heroIds.length)
			{
				string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(heroIndex));
				++heroIndex;
				// Heroes whose definition sets limited to a true value are skipped; a missing flag
				// counts as not limited.
				object limited = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(heroDefs, heroId), "limited", 250870874, true);
				if (limited != null && global::haxe.lang.Runtime.toBool(limited))
				{
					continue;
				}
				
				int effectIndex = 0;
				// The hero's skillId selects an entry in heroSkills whose effects array is
				// scanned. Each effect is an object whose first field name gives its kind.
				global::haxe.root.Array<object> effects = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(skillDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(heroDefs, heroId), "skillId", 857480140, true))), "effects", 776725698, true)) );
				while (effectIndex < effects.length)
				{
					object effect = effects.__get(effectIndex);
					++effectIndex;
					// Only the first field name of the effect is compared, so an effect must carry
					// its kind as its first key.
					if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(effect).__get(0)) == "abilMultBoost")
					{
						object boost = global::haxe.lang.Runtime.getField(effect, "abilMultBoost", 1629511023, true);
						// A hero already added by an earlier effect is not added again, so the
						// list holds each hero once.
						if (heroesForAblis.indexOf(heroId, null) != -1)
						{
							continue;
						}
						
						bool suitable = false;
						// An abilMultBoost without abil qualifies the hero outright. One with abil
						// qualifies only if that id is still in ownedAbilities; for example, abil
						// fireball with ownedAbilities [fireball, heal] makes the hero suitable.
						if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(boost, "abil", 1080584964, true)) != null)
						{
							string abil = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(boost, "abil", 1080584964, true));
							if (abil == null)
							{
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/AbilityBoostOfferGenerator.hx:52: characters 71-88)");
							}
							suitable = ownedAbilities.indexOf(abil, null) != -1;
						}
						else
						{
							suitable = true;
						}
						
						if (suitable)
						{
							heroesForAblis.push(heroId);
						}
					}
				}
			}
			
			// Logs the candidate list through the haxe trace, together with the method, class,
			// file and line info.
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("heroesForAblis = ", global::haxe.root.Std.@string(heroesForAblis)), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOffer", "evtedor.modules.offerGenerators.AbilityBoostOfferGenerator", "AbilityBoostOfferGenerator.hx"}, new int[]{1981972957}, new double[]{59.0}));
			// An empty candidate list means no offer of this type, and tryCreateTwoOffers is never
			// reached.
			if (heroesForAblis.length == 0)
			{
				return;
			}
			
			// The pack duration is read once here, and both closures share that value.
			double duration = this.getPackDuration();
			this.tryCreateTwoOffers(new global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator_createOffer_64__Fun(time, tier, paymentStatus, heroesForAblis, duration, _gthis), new global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator_createOffer_65__Fun(time, tier, paymentStatus, heroesForAblis, duration, _gthis));
		}
		
		
		/// <summary>
		/// chooseHeroForOffer picks from the candidate list, and its result goes to
		/// tryCreateOfferForHeroes with the local1 tag; a null offer leaves the current offer
		/// unchanged.
		/// </summary>
		public virtual void generateOneHeroOffer(global::haxe.root.Array<object> heroesForAblis, object tier, string paymentStatus, double time, double duration)
		{
			object offer = this.tryCreateOfferForHeroes(this.chooseHeroForOffer(heroesForAblis), false, tier, "local1", paymentStatus, time, duration);
			if (offer == null)
			{
				return;
			}
			
			this.offers.setCurrentOffer(offer);
		}
		
		
		/// <summary>
		/// Builds a bundle of several heroes, sized by the number of player squads; it returns
		/// without an offer when self.squads has fewer than two entries, and throws when it is
		/// missing.
		/// </summary>
		public virtual void generateTwoHeroesOffer(global::haxe.root.Array<object> heroesForAblis, object tier, string paymentStatus, double time, double duration)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object squadsField = ( (self != null) ) ? (global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true)) : (null);
			object squads = null;
			if (squadsField != null)
			{
				squads = squadsField;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/AbilityBoostOfferGenerator.hx:78: characters 26-57)");
			}
			
			// The squad count is the number of fields in self.squads.
			int squadCount = global::haxe.root.Reflect.fields(squads).length;
			if (squadCount < 2)
			{
				return;
			}
			
			// Picks are removed from availableHeroes, the array returned by copyObjectDynamic, so
			// each hero is drawn at most once while that array still has entries.
			global::haxe.root.Array<object> availableHeroes = ((global::haxe.root.Array<object>) (global::evtedor.core.CopyObject.copyObjectDynamic(heroesForAblis)) );
			global::haxe.root.Array<object> chosenHeroes = new global::haxe.root.Array<object>();
			// heroCount is 2 plus a random share of the squads beyond two; with 4 squads and a
			// random value of 0.5 it is 2 + (int)(0.5 * 3) = 3.
			int heroCount = 2 + ((int) (this.random.random() * (squadCount - 2 + 1)) );
			int pick = 0;
			while (pick < heroCount)
			{
				++pick;
				// While unpicked heroes remain, a random one is taken and removed. Once they run
				// out, picks come from the full heroesForAblis list, so a hero can repeat when
				// heroCount exceeds the candidate count; for example, two candidates and heroCount
				// 3 give both heroes and then one repeat.
				if (availableHeroes.length > 0)
				{
					int availableCount = availableHeroes.length;
					string heroId = global::haxe.lang.Runtime.toString(availableHeroes.__get(((int) (this.random.random() * availableCount) )));
					chosenHeroes.push(heroId);
					if (availableHeroes.indexOf(heroId, null) != -1)
					{
						availableHeroes.@remove(heroId);
					}
				}
				else
				{
					int allCount = heroesForAblis.length;
					chosenHeroes.push(global::haxe.lang.Runtime.toString(heroesForAblis.__get(((int) (this.random.random() * allCount) ))));
				}
			}
			
			// The bundle is tagged local2, and as on the single-hero path a null offer sets
			// nothing.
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
			// getType, createOffer and getTypeSlot are called by name through slowCallField. The
			// two generators are called directly, with their five arguments converted from the
			// dynamic array, and both generator calls then return null.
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
					this.generateTwoHeroesOffer(((global::haxe.root.Array<object>) (dynargs[0]) ), dynargs[1], global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]));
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
	/// Deferred call to generateOneHeroOffer with the values captured in createOffer; invoking it
	/// with no arguments runs the generator on those values.
	/// </summary>
	public class AbilityBoostOfferGenerator_createOffer_64__Fun : global::haxe.lang.Function
	{
		
		#pragma warning restore
		public AbilityBoostOfferGenerator_createOffer_64__Fun(double time, object tier, string paymentStatus, global::haxe.root.Array<object> heroesForAblis, double duration, global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator _gthis) : base(((int) (0) ), ((int) (0) ))
		{
			this.time = time;
			this.tier = tier;
			this.paymentStatus = paymentStatus;
			this.heroesForAblis = heroesForAblis;
			this.duration = duration;
			this._gthis = _gthis;
		}
		
		
		#pragma warning restore
		public double time;
		
		public object tier;
		
		public string paymentStatus;
		
		public global::haxe.root.Array<object> heroesForAblis;
		
		public double duration;
		
		public global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator _gthis;
		
		public override object __hx_invoke0_o()
		{
			this._gthis.generateOneHeroOffer(this.heroesForAblis, this.tier, this.paymentStatus, this.time, this.duration);
			return default(object);
		}
		
	}
}


namespace evtedor.modules.offerGenerators
{
	#pragma warning disable
	/// <summary>
	/// Follows the same pattern as the class above, but invoking it runs generateTwoHeroesOffer on
	/// the captured values.
	/// </summary>
	public class AbilityBoostOfferGenerator_createOffer_65__Fun : global::haxe.lang.Function
	{
		
		#pragma warning restore
		public AbilityBoostOfferGenerator_createOffer_65__Fun(double time, object tier, string paymentStatus, global::haxe.root.Array<object> heroesForAblis, double duration, global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator _gthis) : base(((int) (0) ), ((int) (0) ))
		{
			this.time = time;
			this.tier = tier;
			this.paymentStatus = paymentStatus;
			this.heroesForAblis = heroesForAblis;
			this.duration = duration;
			this._gthis = _gthis;
		}
		
		
		#pragma warning restore
		public double time;
		
		public object tier;
		
		public string paymentStatus;
		
		public global::haxe.root.Array<object> heroesForAblis;
		
		public double duration;
		
		public global::evtedor.modules.offerGenerators.AbilityBoostOfferGenerator _gthis;
		
		public override object __hx_invoke0_o()
		{
			this._gthis.generateTwoHeroesOffer(this.heroesForAblis, this.tier, this.paymentStatus, this.time, this.duration);
			return default(object);
		}
		
	}
}
