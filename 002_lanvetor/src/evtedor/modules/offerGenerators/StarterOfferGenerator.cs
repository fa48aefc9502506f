/*
 * Builds the starter offer by collecting the heroes whose starter level range includes the
 * player's current level. When any qualify, it gets a pack duration and the
 * addBuilderToStarterPack flag from definitions, passes them with a chosen hero to base-class
 * helpers, and makes the result the current offer. Type and slot are both "starter", so durations
 * come from offerSettings.local.durations.starter.
 */
using System;


#line default
namespace evtedor.modules.offerGenerators {
	public class StarterOfferGenerator : global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase {
		
		public StarterOfferGenerator(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		/// <summary>
		/// Unlike OfferGeneratorBase, this constructor takes storage first, and it also takes a
		/// PlayerModule for the level checks.
		/// </summary>
		public StarterOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.modules.PlayerModule player) : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.StarterOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_StarterOfferGenerator(this, storage, defs, random, offers, player);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_offerGenerators_StarterOfferGenerator(global::evtedor.modules.offerGenerators.StarterOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.modules.PlayerModule player) {
			global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroOfferGeneratorBase(__hx_this, storage, defs, random, offers);
			__hx_this.offers = offers;
			__hx_this.player = player;
		}
		
		
		/// <summary>
		/// Sole source of the player's level for the starter eligibility check.
		/// </summary>
		public  global::evtedor.modules.PlayerModule player;
		
		public override  string getType() {
			return "starter";
		}
		
		
		public override  string getTypeSlot() {
			return "starter";
		}
		
		
		/// <summary>
		/// Leaves the current offer unchanged when no hero qualifies or when the base-class helper
		/// returns null.
		/// </summary>
		public override  void createOffer(object tier, string paymentStatus, double time) {
			global::haxe.root.Array availableHeroes = new global::haxe.root.Array(new object[]{});
			object heroLib = this.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
			int playerLevel = this.player.getCurrentLevel();
			{
				int keyIndex = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroLib);
				while (keyIndex < keys.length) {
					string key = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
					keyIndex++;
					object hero = ((object) (global::haxe.root.Reflect.field(heroLib, key)) );
					// Heroes with no starter block are never offered here.
					object starterSettings = global::haxe.lang.Runtime.getField(hero, "starter", 890972495, true);
					if (starterSettings != null) {
						bool canPurchase = false;
						// Both bounds are inclusive, and max is optional. Example: min 3 and max
						// 10 admit levels 3 through 10; with no max, any level of at least 3
						// qualifies.
						if (playerLevel >= ((int) (global::haxe.lang.Runtime.getField_f(starterSettings, "min", 5443986, true)) )) {
							if (global::haxe.lang.Runtime.getField(starterSettings, "max", 5442212, true) != null) {
								object maxValue = global::haxe.lang.Runtime.getField(starterSettings, "max", 5442212, true);
								int maxLevel = 0;
								if (maxValue != null) {
									maxLevel = global::haxe.lang.Runtime.toInt(maxValue);
								}
								 else {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/StarterOfferGenerator.hx:36: characters 75-93)");
								}
								canPurchase = maxLevel >= playerLevel;
							}
							 else {
								canPurchase = true;
							}
						}
						 else {
							canPurchase = false;
						}
						if (canPurchase) {
							availableHeroes.push(key);
						}
					}
				}
			}
			// With no eligible hero the method returns before drawing a duration, so
			// getPackDuration's throw cannot occur on this path.
			if (availableHeroes.length == 0) {
				return;
			}
			double packDuration = this.getPackDuration();
			bool addBuilderToStarterPack = global::haxe.lang.Runtime.toBool(this.defs._get(new global::haxe.root.Array(new object[]{"offerSettings", "local", "addBuilderToStarterPack"})));
			// availableHeroes goes through chooseHeroForOffer first, and only a non-null result
			// from tryCreateOfferForHeroes is published.
			object currentOffer = ((object) (this.tryCreateOfferForHeroes(this.chooseHeroForOffer(availableHeroes), addBuilderToStarterPack, tier, "local1", paymentStatus, time, packDuration)) );
			if (currentOffer == null) {
				return;
			}
			this.offers.setCurrentOffer(currentOffer);
		}
		
		
		/// <summary>
		/// Dynamic write of player by hash; other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 934865761:
					{
						this.player = ((global::evtedor.modules.PlayerModule) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Returns closures for the three overridden methods and the player field itself; every
		/// other hash goes to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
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
					
					
					case 934865761:
					{
						return this.player;
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Adds player to the reflected field list ahead of the base class's names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("player");
			base.__hx_getFields(baseArr);
		}
		
	}
}


#line default
