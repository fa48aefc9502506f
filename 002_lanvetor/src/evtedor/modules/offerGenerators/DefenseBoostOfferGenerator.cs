/*
 * Builds defense boost offers around heroes whose skills strengthen defense buildings the player
 * has placed. createOffer first collects the distinct defIds of map items whose def has marketType
 * Defense. It then selects every non-limited hero with a rangeBuildingBoost effect that either
 * names no building or names one of those defIds. If any hero qualifies, it hands two deferred
 * calls to tryCreateTwoOffers from the base class: one builds a single-hero offer, the other a
 * multi-hero offer capped by a per-level count from offerSettings. Both paths pass a non-null
 * result of tryCreateOfferForHeroes to OffersModule.setCurrentOffer.
 */
using System;
using evtedor.core;
using evtedor.modules.offerGenerators;
using haxe.root;

namespace evtedor.modules.offerGenerators {
	public class DefenseBoostOfferGenerator : global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase {
		
		/// <summary>
		/// Runs none of the static helper's setup, so player and mapStorage are left unassigned by
		/// this constructor.
		/// </summary>
		public DefenseBoostOfferGenerator(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public DefenseBoostOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.PlayerModule player) : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_DefenseBoostOfferGenerator(this, storage, defs, random, offers, mapStorage, player);
		}
		
		
		/// <summary>
		/// The base helper runs first, and then this class stores offers, player and mapStorage.
		/// player must be set before generateTwoHeroesOffer reads the level.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_offerGenerators_DefenseBoostOfferGenerator(global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.PlayerModule player) {
			global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroOfferGeneratorBase(__hx_this, storage, defs, random, offers);
			__hx_this.offers = offers;
			__hx_this.player = player;
			__hx_this.mapStorage = mapStorage;
		}
		
		
		/// <summary>
		/// Supplies getCurrentLevel, which picks the level bracket in generateTwoHeroesOffer.
		/// </summary>
		public global::evtedor.modules.PlayerModule player;
		
		public global::evtedor.StateMapStorage mapStorage;
		
		/// <summary>
		/// Type and slot are both "defense", the same slot ClanBoostOfferGenerator reports.
		/// </summary>
		public override string getType() {
			return "defense";
		}
		
		
		public override string getTypeSlot() {
			return "defense";
		}
		
		
		public override void createOffer(object tier, string paymentStatus, double time) {
			// _gthis is the instance captured by the two deferred calls built at the end.
			global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator _gthis = this;
			// A missing map or map.items throws. An empty items object only leaves guaranteeReward
			// empty, so then only heroes whose boost names no building can qualify.
			object tmp = global::haxe.lang.Runtime.getField(this.storage.data, "map", 5442204, true);
			object tmp1 = ( (tmp != null) ? global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true) : default(object) );
			object tmp2 = default(object);
			if ((tmp1 != null)) {
				tmp2 = tmp1;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/DefenseBoostOfferGenerator.hx:35: characters 21-50)");
			}
			
			global::haxe.root.Array<object> guaranteeReward = new global::haxe.root.Array<object>(new object[]{});
			{
				int _g_current = 0;
				global::haxe.root.Array<object> _g_keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(tmp2);
				while ((_g_current < _g_keys.length)) {
					// Each map item contributes its defId, and every defId must have a mapItems
					// def or the method throws.
					string key = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(tmp2, global::haxe.lang.Runtime.toString(_g_keys.__get(_g_current++))), "defId", 1461859584, true));
					object def = this.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", key}));
					if ((def != null)) {
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/DefenseBoostOfferGenerator.hx:39: characters 23-55)");
					}
					
					// Several placed buildings of one type add their defId once, because of the
					// indexOf test.
					if (( (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "marketType", 193340054, true)) == "Defense") && (guaranteeReward.indexOf(key, default(object)) == -1) )) {
						guaranteeReward.push(key);
					}
					
				}
				
			}
			
			// Collects hero keys in the order of the heroes def, each at most once.
			global::haxe.root.Array<object> buffingHeroes = new global::haxe.root.Array<object>(new object[]{});
			object tmp3 = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroes"}));
			object tmp4 = this.defs._get(new global::haxe.root.Array<object>(new object[]{"heroSkills"}));
			{
				int _g_current1 = 0;
				global::haxe.root.Array<object> _g_keys1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(tmp3);
				while ((_g_current1 < _g_keys1.length)) {
					string key1 = global::haxe.lang.Runtime.toString(_g_keys1.__get(_g_current1));
					_g_current1 = (_g_current1 + 1);
					// Heroes flagged limited are skipped; a missing flag counts as not limited.
					object tmp5 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(tmp3, key1), "limited", 250870874, true);
					if (((tmp5 != null) && global::haxe.lang.Runtime.toBool(tmp5))) {
						continue;
					}
					
					int _g_current2 = 0;
					// The hero's skillId selects a heroSkills entry, and each object in that
					// entry's effects array is inspected.
					global::haxe.root.Array<object> _g_array = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(tmp4, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(tmp3, key1), "skillId", 857480140, true))), "effects", 776725698, true)) );
					while ((_g_current2 < _g_array.length)) {
						object effect = _g_array.__get(_g_current2);
						_g_current2 = (_g_current2 + 1);
						// Only the first field name of each effect is compared, so an effect
						// counts as a range boost only when rangeBuildingBoost is its first key.
						if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(effect).__get(0)) == "rangeBuildingBoost")) {
							object rangeBuildingBoost = global::haxe.lang.Runtime.getField(effect, "rangeBuildingBoost", 1528064018, true);
							// A boost with no defId qualifies the hero whatever buildings are on
							// the map.
							if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rangeBuildingBoost, "defId", 1461859584, true)) == null)) {
								if ((buffingHeroes.indexOf(key1, default(object)) == -1)) {
									buffingHeroes.push(key1);
								}
								
							}
							else {
								string rangeBuildingBoostDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rangeBuildingBoost, "defId", 1461859584, true));
								if ((rangeBuildingBoostDefId != null)) {
								}
								else {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/DefenseBoostOfferGenerator.hx:61: characters 45-63)");
								}
								
								int _g_current3 = 0;
								// A boost that names a building qualifies the hero only when that
								// defId is among the placed Defense buildings; indexOf keeps the
								// hero from being added twice.
								while ((_g_current3 < guaranteeReward.length)) {
									if (( (rangeBuildingBoostDefId == global::haxe.lang.Runtime.toString(guaranteeReward.__get(_g_current3++))) && (buffingHeroes.indexOf(key1, default(object)) == -1) )) {
										buffingHeroes.push(key1);
									}
									
								}
								
							}
							
						}
						
					}
					
				}
				
			}
			
			{
				global::haxe.Log.trace.__hx_invoke2_o(0.0, (global::haxe.lang.Runtime.concat("allBuffingHeroes = ", global::haxe.root.Std.@string(buffingHeroes))), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"createOffer", "evtedor.modules.offerGenerators.DefenseBoostOfferGenerator", "DefenseBoostOfferGenerator.hx"}, new int[]{1981972957}, new double[]{75.0}));
			}
			
			// With no qualifying hero, no offer is attempted and neither deferred call is built.
			if ((buffingHeroes.length == 0)) {
				return;
			}
			
			// The duration is computed once here, so both deferred calls use the same value.
			double duration = this.getPackDuration();
			global::haxe.root.Array<object> allBuffingHeroes = buffingHeroes;
			// The two function objects only capture the arguments; the base class decides which of
			// them tryCreateTwoOffers runs.
			this.tryCreateTwoOffers(new global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator_createOffer_80__Fun(time, tier, paymentStatus, duration, allBuffingHeroes, _gthis), new global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator_createOffer_81__Fun(time, tier, paymentStatus, duration, allBuffingHeroes, _gthis));
		}
		
		
		/// <summary>
		/// Hero choice is left to chooseHeroForOffer, and the offer gets the label "local1". A null
		/// result from tryCreateOfferForHeroes means setCurrentOffer is not called.
		/// </summary>
		public virtual void generateOneHeroOffer(global::haxe.root.Array<object> allBuffingHeroes, object tier, string paymentStatus, double time, double duration) {
			global::haxe.root.Array<object> buffingHeroes = ((global::haxe.root.Array<object>) (this.chooseHeroForOffer(allBuffingHeroes)));
			object offer = this.tryCreateOfferForHeroes(buffingHeroes, false, tier, "local1", paymentStatus, time, duration);
			if ((offer == null)) {
				return;
			}
			
			this.offers.setCurrentOffer(offer);
		}
		
		
		public virtual void generateTwoHeroesOffer(global::haxe.root.Array<object> allBuffingHeroes, object tier, string paymentStatus, double time, double duration) {
			// Each key is a player level as a string, parsed below, and its value is read as the
			// maximum hero count for that level.
			object offerMaxHeroCounts = this.defs._get(new global::haxe.root.Array<object>(new object[]{"offerSettings", "local", "defenseOfferMaxHeroCounts"}));
			int playerLevel = this.player.getCurrentLevel();
			global::haxe.root.Array<object> keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(offerMaxHeroCounts);
			if ((global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator_generateTwoHeroesOffer_98__Fun.__hx_current == null)) {
				global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator_generateTwoHeroesOffer_98__Fun.__hx_current = new global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator_generateTwoHeroesOffer_98__Fun();
			}
			
			// Keys are sorted numerically with the cached comparator, so "10" follows "9". The
			// walk below relies on ascending order to stop at the first level above the player.
			keys.sort(global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator_generateTwoHeroesOffer_98__Fun.__hx_current);
			int heroCount = 0;
			{
				int _g_current = 0;
				// heroCount ends as the value of the highest key not above the player level, or 0
				// if the player is below every key. For example, keys 1, 10 and 20 with counts 1,
				// 2 and 3, and level 15, give 2.
				while ((_g_current < keys.length)) {
					string levelString = global::haxe.lang.Runtime.toString(keys.__get(_g_current));
					_g_current = (_g_current + 1);
					if ((playerLevel >= ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(levelString))) ))) {
						heroCount = ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.@field(offerMaxHeroCounts, levelString))) );
					}
					else {
						break;
					}
					
				}
				
			}
			
			// If fewer than two heroes are allowed, no multi-hero offer is built at all.
			if ((heroCount < 2)) {
				return;
			}
			
			global::haxe.root.Array<object> copyAllBuffingHeroes = ((global::haxe.root.Array<object>) (global::evtedor.core.CopyObject.copyObjectDynamic(allBuffingHeroes)) );
			global::haxe.root.Array<object> buffingHeroes = new global::haxe.root.Array<object>(new object[]{});
			// The offer size is 2 plus a random share of heroCount - 1. For example, heroCount 3
			// and random() 0.6 give 2 + int(1.2) = 3.
			int heroesMaxCountInOffer = (2 + ((int) (((this.random.random() * ((( heroCount - 2 ) + 1)))))) );
			{
				int _g = 0;
				int _g1 = heroesMaxCountInOffer;
				while ((_g < _g1)) {
					int i = _g++;
					// Heroes are drawn from copyAllBuffingHeroes and removed from it after each
					// pick, so picks stay distinct while it still has entries.
					if (( copyAllBuffingHeroes.length > 0 )) {
						int rand = ((int) (global::haxe.root.Math.floor(((double) (copyAllBuffingHeroes.length) ))) );
						string newHeroInOffer = global::haxe.lang.Runtime.toString(copyAllBuffingHeroes.__get(((int) ((this.random.random() * ( rand ))) )));
						buffingHeroes.push(newHeroInOffer);
						if ((copyAllBuffingHeroes.indexOf(newHeroInOffer, default(object)) != -1)) {
							copyAllBuffingHeroes.@remove(newHeroInOffer);
						}
						
					}
					else {
						// Once the copy is empty, picks come from the full list and can repeat.
						// For example, one buffing hero and an offer size of 2 put that hero in
						// twice.
						int rand1 = ((int) (global::haxe.root.Math.floor(((double) (allBuffingHeroes.length) ))) );
						buffingHeroes.push(global::haxe.lang.Runtime.toString(allBuffingHeroes.__get(((int) ((this.random.random() * ( rand1 ))) ))));
					}
					
				}
				
			}
			
			// This offer gets the label "local2", unlike "local1" in generateOneHeroOffer.
			object offer = this.tryCreateOfferForHeroes(buffingHeroes, false, tier, "local2", paymentStatus, time, duration);
			if ((offer == null)) {
				return;
			}
			
			this.offers.setCurrentOffer(offer);
		}
		
		
		/// <summary>
		/// Handles player and mapStorage; any other hash goes to the base.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1698285567:
				{
					this.mapStorage = ((global::evtedor.StateMapStorage) (value) );
					return value;
				}
				
				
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
		
		
		/// <summary>
		/// Returns Closures for the five methods and the values of the two fields; unmatched hashes
		/// go to the base.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1454316800:
				{
					return new global::haxe.lang.Closure(this, "createOffer", 1454316800);
				}
				
				
				case 881872253:
				{
					return new global::haxe.lang.Closure(this, "generateTwoHeroesOffer", 881872253);
				}
				
				
				case 913236689:
				{
					return new global::haxe.lang.Closure(this, "generateOneHeroOffer", 913236689);
				}
				
				
				case 1595188366:
				{
					return new global::haxe.lang.Closure(this, "getTypeSlot", 1595188366);
				}
				
				
				case 529244784:
				{
					return new global::haxe.lang.Closure(this, "getType", 529244784);
				}
				
				
				case 1698285567:
				{
					return this.mapStorage;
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
		
		
		/// <summary>
		/// The three overridden base methods are dispatched through Runtime.slowCallField. The two
		/// methods declared here are called directly with their five dynamic arguments converted,
		/// and both fall through to the final return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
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
			
			return null;
		}
		
		
		/// <summary>
		/// Appends this class's field names, and the base then adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("mapStorage");
			baseArr.push("player");
			base.__hx_getFields(baseArr);
		}
		
	}
}
