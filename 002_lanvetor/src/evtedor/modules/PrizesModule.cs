/*
 * Builds, stores and grants the prize pack for a rewarded video offer, keeping the pending pack in
 * storage at self.rewardedVideoData.currentRewards.preprocessedPrizes. preprocessPrizePack picks a
 * pack name from defs and stores what generatePrizePack returns, but only when no pack is stored
 * yet. getPreprocessedPrizePack reads the stored pack back. dropPrizes grants each stored reward
 * through dropPrize and then deletes the pack. generatePrizePack turns randomHeroParts and
 * resource choices into concrete heroParts and resource rewards before the pack is stored, so the
 * stored rewards can be granted as they are.
 */
namespace evtedor.modules {
	public class PrizesModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Sets nothing, so context stays null until it is assigned, for example through
		/// __hx_setField; every method reads storage, defs or modules through context.
		/// </summary>
		public PrizesModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public PrizesModule(global::evtedor.Context context) {
			global::evtedor.modules.PrizesModule.__hx_ctor_evtedor_modules_PrizesModule(this, context);
		}
		
		
		/// <summary>
		/// The only setup is storing context.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_PrizesModule(global::evtedor.modules.PrizesModule __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// Stores a new pack only when none is stored, so repeated calls keep the same pack until
		/// dropPrizes deletes it. The pack name is chosen by using the view count under a fixed key
		/// of videoOffersViewCounts as an index into defs videoOfferPrizePacks, wrapped by the list
		/// length. For example, count 7 with 3 packs gives index 1, and a missing count gives index
		/// 0.
		/// </summary>
		public virtual void preprocessPrizePack() {
			// Each level is read only if the one above exists, so a missing self,
			// rewardedVideoData or currentRewards gives null offers and a new pack is generated.
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object videoData = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "rewardedVideoData", 679231703, true) : null );
			object currentRewards = ( (videoData != null) ? global::haxe.lang.Runtime.getField(videoData, "currentRewards", 961698539, true) : null );
			global::haxe.root.Array offers = ( (currentRewards != null) ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(currentRewards, "preprocessedPrizes", 771630092, true)) ) : null );
			if ((offers == null)) {
				object offerRewardedCounts = ( (videoData != null) ? global::haxe.lang.Runtime.getField(videoData, "videoOffersViewCounts", 4784603, true) : null );
				object rand = ( (offerRewardedCounts != null) ? global::haxe.root.Reflect.field(offerRewardedCounts, "FyberBoat") : null );
				global::haxe.root.Array prizes = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"videoOfferPrizePacks"}))) );
				// The count is converted with toInt, so the index is an int remainder in the range
				// 0 to length-1 for a non-negative count.
				string prizeName = global::haxe.lang.Runtime.toString(prizes.__get(( ( (rand != null) ? global::haxe.lang.Runtime.toInt(rand) : 0 ) % prizes.length )));
				// The storage path names every level, and it matches the path that the getters
				// here read and that dropPrizes deletes.
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentRewards", "preprocessedPrizes"}), ((object) (this.generatePrizePack(prizeName)) ));
			}
			
		}
		
		
		/// <summary>
		/// Walks the same null-safe path as preprocessPrizePack. It returns null when any level or
		/// the pack itself is missing, and otherwise returns the stored array.
		/// </summary>
		public virtual global::haxe.root.Array getPreprocessedPrizePack() {
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object videoData = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "rewardedVideoData", 679231703, true) : null );
			object currentRewards = ( (videoData != null) ? global::haxe.lang.Runtime.getField(videoData, "currentRewards", 961698539, true) : null );
			global::haxe.root.Array preprocessedPrizes = ( (currentRewards != null) ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(currentRewards, "preprocessedPrizes", 771630092, true)) ) : null );
			if ((preprocessedPrizes != null)) {
				return preprocessedPrizes;
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Returns at most one reward. If the loop reaches a guaranteed prize, that prize's reward
		/// is returned. Otherwise one reward is drawn by weight from the eligible prizes. The
		/// result is empty when no prize is eligible. A missing pack name throws.
		/// </summary>
		public virtual global::haxe.root.Array generatePrizePack(string prizePackName) {
			global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat("Prize pack: ", prizePackName), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"generatePrizePack", "evtedor.modules.PrizesModule", "PrizesModule.hx"}, new int[]{1981972957}, new double[]{((double) (32) )}));
			object pack = this.context.defs._get(new global::haxe.root.Array(new object[]{"prizePacks", prizePackName}));
			if ((pack == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PrizesModule.hx:33: characters 36-86)");
			}
			
			// Rewards are rewritten on the object returned by copyObjectDynamic, not on the defs
			// entry in pack.
			object copy = global::evtedor.core.CopyObject.copyObjectDynamic(pack);
			global::haxe.root.Array regular = new global::haxe.root.Array();
			global::haxe.root.Array presetPrizes = new global::haxe.root.Array();
			{
				int index = 0;
				// Prizes are scanned in list order. Order matters because the scan stops at the
				// first guaranteed prize that is still eligible.
				global::haxe.root.Array prizeList = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(copy, "prizes", 829087137, true)) );
				while ((index < prizeList.length)) {
					object prize = prizeList.__get(index);
					index = (index + 1);
					// choice is expected to hold a single key naming the reward kind. Only its
					// first field name is used to pick the case below.
					object choice = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(prize, "reward", 186260335, true), "choice", 1085259617, true);
					switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(choice).__get(0))) {
						// These kinds are kept unchanged.
						case "chest":case "heroBoostConsumable":case "heroParts":{
							break;
						}
						
						
						case "randomHeroParts":{
							// Replaces the whole reward with a concrete heroParts reward for a
							// random unlimited hero, using the stored number as the parts count.
							global::haxe.lang.Runtime.setField(prize, "reward", 186260335, this.getHeroFromRandomParts(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(choice, "randomHeroParts", 517440579, true))));
							break;
						}
						
						
						case "resource":{
							object resource = global::haxe.lang.Runtime.getField(choice, "resource", 312499406, true);
							// A resource the player cannot receive is skipped entirely. It is
							// neither added to presetPrizes nor checked for isGuaranteed, so even
							// a guaranteed prize of that kind is dropped.
							if ( ! (this.context.modules.player.isResourceAvailable(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "id", 23515, true)))) ) {
								continue;
							}
							
							// The stored count is treated as a percentage. For example, count 25
							// becomes multiplier 0.25, which getResourceRewardFromPlayersLimits
							// applies to the player's limit.
							global::haxe.lang.Runtime.setField(prize, "reward", 186260335, this.getResourceRewardFromPlayersLimits(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "id", 23515, true)), ( ((int) (global::haxe.lang.Runtime.getField_f(resource, "count", 1248019663, true)) ) / 100.0 )));
							break;
						}
						
						
						default:{
							// Any other kind aborts generation of the whole pack.
							throw global::haxe.lang.HaxeException.wrap("invalid choice");
						}
						
					}
					
					// A guaranteed prize ends the scan. Prizes after it are never resolved or
					// considered. Prizes already gathered in presetPrizes are ignored, because
					// regular is no longer empty.
					if (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(prize, "isGuaranteed", 885132262, true))) {
						regular.push(global::haxe.lang.Runtime.getField(prize, "reward", 186260335, true));
						break;
					}
					
					// The whole prize is kept, not just its reward, because the weighted draw
					// below needs its randomWeight.
					presetPrizes.push(prize);
				}
				
			}
			
			// The draw runs only when no guaranteed prize was found and at least one prize is
			// eligible.
			if (( (presetPrizes.length > 0) && (regular.length <= 0) )) {
				global::evtedor.modules.PrizesModule_generatePrizePack_62__Fun weightOf;
				// The weight function is created once and cached in the static __hx_current, so
				// later calls reuse the same instance.
				if ((global::evtedor.modules.PrizesModule_generatePrizePack_62__Fun.__hx_current != null)) {
					weightOf = global::evtedor.modules.PrizesModule_generatePrizePack_62__Fun.__hx_current;
				}
				 else {
					weightOf = new global::evtedor.modules.PrizesModule_generatePrizePack_62__Fun();
					global::evtedor.modules.PrizesModule_generatePrizePack_62__Fun.__hx_current = weightOf;
				}
				
				// weightedRandom is given the prize list and the weight function, and only the
				// reward of the chosen prize is added.
				regular.push(global::haxe.lang.Runtime.getField(this.context.modules.random.weightedRandom(presetPrizes, weightOf), "reward", 186260335, true));
			}
			
			return regular;
		}
		
		
		/// <summary>
		/// Builds a {choice:{resource:{id,count}}} reward, the shape that dropPrize reads. For
		/// "real", the multiplier is turned back into the raw count, so 0.25 gives 25. For other
		/// types, the count is the multiplier times the player's limit, truncated toward zero. For
		/// example, 0.25 × 1000 gives 250, and 0.3 × 7 gives 2.
		/// </summary>
		public virtual object getResourceRewardFromPlayersLimits(string resourceType, double multiplier) {
			int resourceCount = 0;
			if ((resourceType == "real")) {
				resourceCount = ((int) (( multiplier * 100.0 )) );
			}
			 else {
				object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object resourceLimits = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "resourceLimits", 404853830, true) : null );
				object limitValue = ( (resourceLimits != null) ? global::haxe.root.Reflect.field(resourceLimits, resourceType) : null );
				// A resource type with no entry in self.resourceLimits, or a missing self, throws
				// instead of granting zero.
				if ((limitValue == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/PrizesModule.hx:74: characters 21-82)");
				}
				
				int limit = global::haxe.lang.Runtime.toInt(limitValue);
				resourceCount = ((int) (( multiplier * limit )) );
			}
			
			object reward = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{resourceType}, new int[]{1248019663}, new double[]{resourceCount});
			object resourceReward = new global::haxe.lang.DynamicObject(new int[]{312499406}, new object[]{reward}, new int[0], new double[0]);
			return new global::haxe.lang.DynamicObject(new int[]{1085259617}, new object[]{resourceReward}, new int[0], new double[0]);
		}
		
		
		/// <summary>
		/// Builds a {choice:{heroParts:{id,count}}} reward for one hero drawn uniformly from the
		/// heroes in defs that are not flagged as limited. Candidates follow the order of
		/// orderedKeys, so the same random value always picks the same hero.
		/// </summary>
		public virtual object getHeroFromRandomParts(int partsCount) {
			global::haxe.root.Array unlimitedHeroes = new global::haxe.root.Array(new object[0]);
			object heroes = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
			{
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
				while ((index < keys.length)) {
					string key = global::haxe.lang.Runtime.toString(keys.__get(index));
					index = (index + 1);
					object limited = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(heroes, key), "limited", 250870874, true);
					// A hero with no limited field counts as unlimited. Only a true value excludes
					// it.
					if (( (limited != null) && global::haxe.lang.Runtime.toBool(limited) )) {
						continue;
					}
					
					unlimitedHeroes.push(key);
				}
				
			}
			
			int unlimitedLength = unlimitedHeroes.length;
			// random() is scaled by the candidate count and truncated to an index. For example,
			// 0.6 with 5 heroes gives index 3.
			string randomHeroId = global::haxe.lang.Runtime.toString(unlimitedHeroes.__get(((int) (( this.context.modules.random.random() * unlimitedLength )) )));
			object reward = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{randomHeroId}, new int[]{1248019663}, new double[]{partsCount});
			object heroPartsReward = new global::haxe.lang.DynamicObject(new int[]{2041093830}, new object[]{reward}, new int[0], new double[0]);
			return new global::haxe.lang.DynamicObject(new int[]{1085259617}, new object[]{heroPartsReward}, new int[0], new double[0]);
		}
		
		
		/// <summary>
		/// Grants every stored reward and returns an object that maps resource ids to the overhead
		/// amounts that dropPrize reports. If two rewards report the same id, the later value
		/// replaces the earlier one rather than being added to it. With no stored pack, nothing is
		/// granted, storage is left as it is, and an empty object is returned.
		/// </summary>
		public virtual object dropPrizes(double time) {
			global::evtedor.modules.PrizesModule thisModule = this;
			object rewardBonusBundle = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object videoData = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "rewardedVideoData", 679231703, true) : null );
			object currentRewards = ( (videoData != null) ? global::haxe.lang.Runtime.getField(videoData, "currentRewards", 961698539, true) : null );
			global::haxe.root.Array offers = ( (currentRewards != null) ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(currentRewards, "preprocessedPrizes", 771630092, true)) ) : null );
			if ((offers != null)) {
				{
					int index = 0;
					while ((index < offers.length)) {
						object reward = offers.__get(index);
						index = (index + 1);
						object bonus = thisModule.dropPrize(reward, time);
						// Only resource rewards return a bonus object. Other kinds return null and
						// add nothing to the bundle.
						if ((bonus != null)) {
							{
								int fieldIndex = 0;
								global::haxe.root.Array bonusFields = global::haxe.root.Reflect.fields(bonus);
								while ((fieldIndex < bonusFields.length)) {
									string res = global::haxe.lang.Runtime.toString(bonusFields.__get(fieldIndex));
									fieldIndex = (fieldIndex + 1);
									global::haxe.root.Reflect.setField(rewardBonusBundle, res, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(bonus, res))) ));
								}
								
							}
							
						}
						
					}
					
				}
				
				// The pack is deleted only after every reward has been granted. If a grant throws,
				// the pack stays stored.
				thisModule.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "currentRewards", "preprocessedPrizes"}));
			}
			
			return rewardBonusBundle;
		}
		
		
		/// <summary>
		/// Grants one reward of the shape that generatePrizePack produces, stamping it with time
		/// where the receiving module takes one. It returns {resourceId: overhead} for resources
		/// and null for every other kind.
		/// </summary>
		public virtual object dropPrize(object reward, double time) {
			object choice = global::haxe.lang.Runtime.getField(reward, "choice", 1085259617, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(choice).__get(0))) {
				case "chest":{
					object rewChest = global::haxe.lang.Runtime.getField(choice, "chest", 1169598145, true);
					// Besides the id, time and count, the chest module gets an options object with
					// a single flag set to true; heroParts passes the same object.
					this.context.modules.chests.addChests(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rewChest, "id", 23515, true)), time, ((int) (global::haxe.lang.Runtime.getField_f(rewChest, "count", 1248019663, true)) ), new global::haxe.lang.DynamicObject(new int[]{151135009}, new object[]{true}, new int[0], new double[0]));
					break;
				}
				
				
				case "heroBoostConsumable":{
					object consumable = global::haxe.lang.Runtime.getField(choice, "heroBoostConsumable", 1380487884, true);
					// Consumables and resources are recorded with the
					// VideoOfferReward("PrizePack") reason.
					this.context.modules.consumables.addOneConsumable(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(consumable, "id", 23515, true)), ((int) (global::haxe.lang.Runtime.getField_f(consumable, "count", 1248019663, true)) ), global::evtedor.ResourceChangeReason.VideoOfferReward("PrizePack"));
					break;
				}
				
				
				case "heroParts":{
					object heroParts = global::haxe.lang.Runtime.getField(choice, "heroParts", 2041093830, true);
					this.context.modules.heroes.addHeroParts(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroParts, "id", 23515, true)), ((int) (global::haxe.lang.Runtime.getField_f(heroParts, "count", 1248019663, true)) ), new global::haxe.lang.DynamicObject(new int[]{151135009}, new object[]{true}, new int[0], new double[0]), time);
					break;
				}
				
				
				case "randomHeroParts":{
					// Only the resolved heroParts form can be granted. generatePrizePack replaces
					// randomHeroParts before the pack is stored, so meeting it here throws.
					throw global::haxe.lang.HaxeException.wrap("try drop randomHeroParts");
				}
				
				
				case "resource":{
					object resource = global::haxe.lang.Runtime.getField(choice, "resource", 312499406, true);
					// addOneResource returns the overhead amount. That amount is both sent to
					// addResourcesAddOverheadToDock and returned, so dropPrizes can report it.
					int limitedOverhead = this.context.modules.player.addOneResource(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "id", 23515, true)), ((int) (global::haxe.lang.Runtime.getField_f(resource, "count", 1248019663, true)) ), global::evtedor.ResourceChangeReason.VideoOfferReward("PrizePack"));
					this.context.modules.player.addResourcesAddOverheadToDock(global::haxe.root._DynamicObject.DynamicObject_Impl_.make(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "id", 23515, true)), ((object) (limitedOverhead) )), global::evtedor.ResourceChangeReason.VideoOfferReward("PrizePack"));
					return global::haxe.root._DynamicObject.DynamicObject_Impl_.make(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resource, "id", 23515, true)), ((object) (limitedOverhead) ));
				}
				
				
				default:{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Assigns context when the hash matches the one that __hx_getField maps to context. Any
		/// other field goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			if ((hash == 427267567)) {
				this.context = ((global::evtedor.Context) (@value) );
				return @value;
			}
			
			return base.__hx_setField(field, hash, @value, handleProperties);
		}
		
		
		/// <summary>
		/// Returns a bound Closure for each method of this class, or the context value, when the
		/// hash matches. Any other hash goes to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 172199907:{
					return new global::haxe.lang.Closure(this, "dropPrize", 172199907);
				}
				
				
				case 1893357360:{
					return new global::haxe.lang.Closure(this, "dropPrizes", 1893357360);
				}
				
				
				case 207384835:{
					return new global::haxe.lang.Closure(this, "getHeroFromRandomParts", 207384835);
				}
				
				
				case 487970061:{
					return new global::haxe.lang.Closure(this, "getResourceRewardFromPlayersLimits", 487970061);
				}
				
				
				case 1785170070:{
					return new global::haxe.lang.Closure(this, "generatePrizePack", 1785170070);
				}
				
				
				case 1747082:{
					return new global::haxe.lang.Closure(this, "getPreprocessedPrizePack", 1747082);
				}
				
				
				case 1013523519:{
					return new global::haxe.lang.Closure(this, "preprocessPrizePack", 1013523519);
				}
				
				
				case 427267567:{
					return this.context;
				}
				
				
				default:{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Converts the dynamic arguments to each method's parameter types before calling it.
		/// preprocessPrizePack returns nothing, so that case breaks out and returns null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 172199907:{
					return this.dropPrize(dynargs[0], global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 1893357360:{
					return this.dropPrizes(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 207384835:{
					return this.getHeroFromRandomParts(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				
				case 487970061:{
					return this.getResourceRewardFromPlayersLimits(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 1785170070:{
					return this.generatePrizePack(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1747082:{
					return this.getPreprocessedPrizePack();
				}
				
				
				case 1013523519:{
					this.preprocessPrizePack();
					break;
				}
				
				
				default:{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Lists context ahead of the base class fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Must be set before any method runs.
		/// </summary>
		public global::evtedor.Context context;
		
	}
}
