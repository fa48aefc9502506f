/*
 * Offers a fuse bundle for the newest hero, taken as the stored hero whose id parses to the
 * largest integer. createOffer reads self.heroes from storage and sorts the hero ids with a cached
 * descending comparator. It then passes that hero's data, with a budget from generateOfferBudget,
 * to createOfferForHero in slot local1. A non-null result becomes the current offer in
 * OffersModule. getType and getTypeSlot give this generator's keys, newHero and heroBoost.
 */
using haxe.lang;
using haxe.root;
using evtedor.core;

namespace evtedor.modules.offerGenerators
{
	public class NewHeroFuseOfferGenerator : HeroFuseOfferGeneratorBase
	{
		
		public NewHeroFuseOfferGenerator(EmptyObject empty) : base(EmptyObject.EMPTY)
		{
		}
		
		
		public NewHeroFuseOfferGenerator(DataStorage storage, DefStorage defs, RandomModule random, OffersModule offers) : base(EmptyObject.EMPTY)
		{
			NewHeroFuseOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_NewHeroFuseOfferGenerator(this, storage, defs, random, offers);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_offerGenerators_NewHeroFuseOfferGenerator(NewHeroFuseOfferGenerator __hx_this, DataStorage storage, DefStorage defs, RandomModule random, OffersModule offers)
		{
			global::evtedor.modules.offerGenerators.HeroFuseOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroFuseOfferGeneratorBase(__hx_this, storage, defs, random, offers);
			// Sets offers again after the base helper has run, so the field ends up holding the
			// module passed here.
			__hx_this.offers = offers;
		}
		
		
		public override string getType()
		{
			return "newHero";
		}
		
		
		public override string getTypeSlot()
		{
			return "heroBoost";
		}
		
		
		public override void createOffer(object tier, string paymentStatus, double time)
		{
			// A missing self.heroes entry throws; an empty hero map returns without making an
			// offer.
			object self = Runtime.getField(((DataStorage) (this.storage) ).data, "self", 1280347020, true);
			object heroes = ( (self != null) ? (Runtime.getField(self, "heroes", 138740456, true)) : (null) );
			
			if (heroes != null)
			{
			}
			else
			{
				throw HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/NewHeroFuseOfferGenerator.hx:28: characters 22-53)");
			}
			
			Array herosKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
			
			if (herosKeys.length == 0)
			{
				return;
			}
			
			// The comparator holds no state, so one instance is kept in a static field and reused
			// across calls.
			NewHeroFuseOfferGenerator_createOffer_32__Fun compareIds = NewHeroFuseOfferGenerator_createOffer_32__Fun.__hx_current;
			if (compareIds == null)
			{
				compareIds = new NewHeroFuseOfferGenerator_createOffer_32__Fun();
				NewHeroFuseOfferGenerator_createOffer_32__Fun.__hx_current = compareIds;
			}
			
			( (Array) (herosKeys) ).sort(compareIds);
			
			// After the descending sort, the first id is the numerically largest. E.g. ids 3, 12,
			// 7 sort to 12, 7, 3, so 12 is chosen, whereas descending string order would put 7
			// first.
			string newHeroId = Runtime.toString(herosKeys.__get(0));
			
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "new heroId = " + global::haxe.lang.Runtime.toString(newHeroId) ), ((double) (0) ), new DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOffer", "evtedor.modules.offerGenerators.NewHeroFuseOfferGenerator", "NewHeroFuseOfferGenerator.hx"}, new int[]{1981972957}, new double[]{40}));
			
			object budget = this.generateOfferBudget(tier, paymentStatus);
			
			object offer = this.createOfferForHero(CopyObject.copyObjectDynamic(Reflect.@field(heroes, newHeroId)), budget, tier, "local1", time);
			
			if (offer != null)
			{
				this.offers.setCurrentOffer(offer);
			}
			
		}
		
		
		/// <summary>
		/// Exposes the three overridden members by hash as bound closures; other hashes go to the
		/// base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 1454316800:
					{
						return new Closure(this, "createOffer", 1454316800);
					}
					
					
					case 1595188366:
					{
						return new Closure(this, "getTypeSlot", 1595188366);
					}
					
					
					case 529244784:
					{
						return new Closure(this, "getType", 529244784);
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
	}
}
