/*
 * Deep-link campaigns are looked up by id in the definition store, checked against their
 * conditions, and then delivered as a gift, an inbox message or a deep-link offer. Per-campaign
 * apply counts and last-apply times are kept in the player data store. applyCampaign drives the
 * sequence: checkConditions runs first and may itself reset a stored count, applyCampaignInner
 * dispatches on the campaign body, and increaseCount runs only after a successful apply.
 * GiftModule keeps pending gifts under self.gifts, keyed by gift id with the campaign id as value;
 * tryAddGift records one and recieveGift turns it into rewards and removes it.
 */
namespace evtedor.modules {
	/// <summary>
	/// Holds the data store, definition store and the inbox, offers and gift modules it delivers
	/// campaigns through; all five are set once by the constructor and read by the campaign
	/// methods.
	/// </summary>
	public class DeepLinkCampaignModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves all five collaborator references null, so the campaign methods cannot be used
		/// until they are assigned, for example through __hx_setField.
		/// </summary>
		public DeepLinkCampaignModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public DeepLinkCampaignModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.InboxModule inbox, global::evtedor.modules.OffersModule offers, global::evtedor.modules.GiftModule gifts) {
			unchecked {
				global::evtedor.modules.DeepLinkCampaignModule.__hx_ctor_evtedor_modules_DeepLinkCampaignModule(this, storage, defs, inbox, offers, gifts);
			}
		}
		
		
		protected static void __hx_ctor_evtedor_modules_DeepLinkCampaignModule(global::evtedor.modules.DeepLinkCampaignModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.InboxModule inbox, global::evtedor.modules.OffersModule offers, global::evtedor.modules.GiftModule gifts) {
			unchecked {
				__hx_this.storage = storage;
				__hx_this.defs = defs;
				__hx_this.inbox = inbox;
				__hx_this.offers = offers;
				__hx_this.gifts = gifts;
			}
		}
		
		
		/// <summary>
		/// Returns false when the campaign id has no definition or a condition fails, and otherwise
		/// returns whatever applyCampaignInner reports.
		/// </summary>
		public virtual bool applyCampaign(string campaignId, double time) {
			unchecked {
				// Campaign definitions live in the definition store under the path
				// deepLinkCampaigns, then the campaign id.
				object @object = ((object) (this.defs._get(new global::haxe.root.Array(new object[]{"deepLinkCampaigns", campaignId}))) );
				object campaign = @object;
				if (( campaign == null )) {
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("campaign ", ((string) (campaignId) )), " no exist") , ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"applyCampaign", "evtedor.modules.DeepLinkCampaignModule", "DeepLinkCampaignModule.hx"}, new int[]{1981972957}, new double[]{18}));
					return false;
				}
				
				if (!(this.checkConditions(campaign, campaignId, time))) {
					return false;
				}
				
				// Counting only after a successful apply means an unknown gift or an
				// already-present inbox message does not use up the campaign's limit.
				bool res = this.applyCampaignInner(campaign, campaignId, time);
				if (res) {
					this.increaseCount(campaignId, time);
				}
				
				return res;
			}
		}
		
		
		/// <summary>
		/// Only the first field name of body picks the delivery kind, so any further fields are
		/// ignored; a name other than gift, inboxMessage or offerPack throws.
		/// </summary>
		public virtual bool applyCampaignInner(object campaign, string id, double time) {
			object body = global::haxe.lang.Runtime.getField(campaign, "body", 1092319906, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(body).__get(0))) {
				
				case "gift":
				{
					// Succeeds only when the gift id exists in the gift definitions; the campaign
					// id is passed along so the pending gift remembers which campaign granted it.
					return this.gifts.tryAddGift(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(body, "gift", 1147469808, true)), time, id);
				}
				
				
				case "inboxMessage":
				{
					return this.applyInboxCampaign(global::haxe.lang.Runtime.getField(body, "inboxMessage", 558650145, true), time);
				}
				
				
				case "offerPack":
				{
					// The offer pack id is written to self.offers.deepLinkOfferId before the
					// offers module is called, and this branch reports success whenever neither
					// step throws.
					this.storage._set(new global::haxe.root.Array(new object[]{"self", "offers", "deepLinkOfferId"}), ((object) (global::haxe.lang.Runtime.getField(body, "offerPack", 221767317, true)) ));
					this.offers.applyDeepLinkOffer(time);
					return true;
				}
				
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Conditions are checked in list order and the first failing one returns false; an empty
		/// list passes. A limitCount reset is written to storage even when a later condition then
		/// fails.
		/// </summary>
		public virtual bool checkConditions(object campaign, string id, double time) {
			int index = 0;
			global::haxe.root.Array conditions = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(campaign, "conditions", 825785976, true)) );
			while (( index < conditions.length )) {
				object cond = conditions.__get(index);
				index = ( index + 1 );
				
				// As with the body, only the condition's first field name is read, and an
				// unrecognised name throws.
				string enumChoice = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(cond).__get(0));
				switch (((string) (enumChoice) )) {
					
					case "limitCount":
					{
						// A missing stored count counts as 0, so a campaign never applied passes
						// any limit of at least 1.
						object limitCount = ( global::haxe.lang.Runtime.getField(cond, "limitCount", 1278050196, true) );
						object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
						object counts = ( (selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "deepLinkCampaignCount", 1838052217, true) : null );
						object count = ( (counts != null) ? global::haxe.root.Reflect.@field(counts, id) : null );
						// With limit 3 and a stored count of 2, 3 <= 2 is false and the condition
						// passes; with a count of 3 the cooldown check below decides.
						if (( ((int) (global::haxe.lang.Runtime.getField_f(limitCount, "limit", 1963007803, true)) ) <= ( (count != null) ? global::haxe.lang.Runtime.toInt(count) : 0 ) )) {
							object cooldownValue = ( global::haxe.lang.Runtime.getField(limitCount, "cooldown", 2040679339, true) );
							// A missing cooldown becomes -1, which the next check treats as never
							// expiring, so the campaign stays blocked once the limit is reached.
							double cooldown = ( (cooldownValue != null) ? global::haxe.lang.Runtime.toDouble(cooldownValue) : -1.0 );
							object timesSelfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
							object times = ( (timesSelfData != null) ? global::haxe.lang.Runtime.getField(timesSelfData, "deepLinkCampaignTimes", 861990512, true) : null );
							object lastTime = ( (times != null) ? global::haxe.root.Reflect.@field(times, id) : null );
							// With lastTime 5000 and cooldown 1000, time 5500 is below 6000 and is
							// rejected, while time 6200 falls through to the reset; a missing
							// lastTime counts as 0.
							if (( ( cooldown == -1.0 ) || ( time < ( ( (lastTime != null) ? global::haxe.lang.Runtime.toDouble(lastTime) : 0.0 ) + cooldown ) ) )) {
								global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("campaign ", ((string) (id) )), " above limit") , ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"checkConditions", "evtedor.modules.DeepLinkCampaignModule", "DeepLinkCampaignModule.hx"}, new int[]{1981972957}, new double[]{66}));
								return false;
							}
							else {
								global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("campaign ", ((string) (id) )), " the limit is expiered") , ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"checkConditions", "evtedor.modules.DeepLinkCampaignModule", "DeepLinkCampaignModule.hx"}, new int[]{1981972957}, new double[]{70}));
								// After the reset, a successful apply makes increaseCount store 1,
								// so a new round of the limit starts from the apply after the
								// cooldown.
								this.storage._set(new global::haxe.root.Array(new object[]{"self", "deepLinkCampaignCount", id}), ((object) (0) ));
							}
							
						}
						
						break;
					}
					
					
					case "offlineTime":
					{
						// Without a stored previous session start the condition fails, because
						// valid stays false.
						bool valid = false;
						object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
						object previousStart = ( (selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "previousSessionStartTime", 2033854896, true) : null );
						if (( previousStart != null )) {
							// With previousStart 1000 and offlineTime 500, time 1400 fails because
							// 1500 <= 1400 is false, and time 1500 passes.
							valid = ( ( global::haxe.lang.Runtime.toDouble(previousStart) + global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(cond, "offlineTime", 343028880, true)) ) <= time );
						}
						
						if (!(valid)) {
							return false;
						}
						
						break;
					}
					
					
					case "timeLimit":
					{
						object tl = ( global::haxe.lang.Runtime.getField(cond, "timeLimit", 703722478, true) );
						// Both bounds are inclusive: a time equal to startTime or endTime passes.
						if (( ( time < global::haxe.lang.Runtime.getField_f(tl, "startTime", 99632527, true) ) || ( time > global::haxe.lang.Runtime.getField_f(tl, "endTime", 790726024, true) ) )) {
							return false;
						}
						
						break;
					}
					
					
					default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Fails when the campaign carries no message or when the inbox already holds a message
		/// with the same id, so the same message cannot be delivered twice while it remains in the
		/// inbox.
		/// </summary>
		public virtual bool applyInboxCampaign(object message, double time) {
			if (( message == null )) {
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "Campaing inboxMessage is not set" , ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"applyInboxCampaign", "evtedor.modules.DeepLinkCampaignModule", "DeepLinkCampaignModule.hx"}, new int[]{1981972957}, new double[]{86}));
				return false;
			}
			
			if (( this.inbox.getMessageById(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(message, "id", 23515, true))) != null )) {
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "message already exists" , ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"applyInboxCampaign", "evtedor.modules.DeepLinkCampaignModule", "DeepLinkCampaignModule.hx"}, new int[]{1981972957}, new double[]{90}));
				return false;
			}
			
			// time and duration are set on the object returned by copyObjectDynamic rather than on
			// the message object taken from the campaign definition.
			object newMessage = ((object) (global::evtedor.core.CopyObject.copyObjectDynamic(message)) );
			global::haxe.lang.Runtime.setField_f(newMessage, "time", 1291635725, ((double) (time) ));
			// The duration is 1000 * 60 * 60 * 24 = 86,400,000, the number of milliseconds in one
			// day.
			global::haxe.lang.Runtime.setField_f(newMessage, "duration", 344854356, ((double) (1000 * 60 * 60 * 24) ));
			this.inbox.addMessage(newMessage);
			return true;
		}
		
		
		/// <summary>
		/// Reads the stored count, treating a missing one as 0, and stores count + 1 together with
		/// commandTime as the campaign's last apply time; for example a count of 2 becomes 3.
		/// </summary>
		public virtual void increaseCount(string id, double commandTime) {
			object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object counts = ( (selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "deepLinkCampaignCount", 1838052217, true) : null );
			object campaignCount = ( (counts != null) ? global::haxe.root.Reflect.@field(counts, id) : null );
			int count = ( (campaignCount != null) ? global::haxe.lang.Runtime.toInt(campaignCount) : 0 );
			count = ( count + 1 );
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "deepLinkCampaignCount", id}), ((object) (count) ));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "deepLinkCampaignTimes", id}), ((object) (commandTime) ));
		}
		
		
		/// <summary>
		/// Assigns a field chosen by its name hash, each case matching the field it sets; hashes
		/// not listed go to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 335213187:
					{
						this.gifts = ((global::evtedor.modules.GiftModule) (value) );
						return value;
					}
					
					
					case 1614086999:
					{
						this.offers = ((global::evtedor.modules.OffersModule) (value) );
						return value;
					}
					
					
					case 1041440582:
					{
						this.inbox = ((global::evtedor.modules.InboxModule) (value) );
						return value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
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
		/// Method hashes return a Closure bound to this instance, field hashes return the stored
		/// reference, and anything else goes to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1921943198:
					{
						return ((object) (new global::haxe.lang.Closure(this, "applyCampaign", 1921943198)) );
					}
					
					
					case 1522032152:
					{
						return ((object) (new global::haxe.lang.Closure(this, "applyCampaignInner", 1522032152)) );
					}
					
					
					case 714204512:
					{
						return ((object) (new global::haxe.lang.Closure(this, "checkConditions", 714204512)) );
					}
					
					
					case 209139240:
					{
						return ((object) (new global::haxe.lang.Closure(this, "applyInboxCampaign", 209139240)) );
					}
					
					
					case 645765549:
					{
						return ((object) (new global::haxe.lang.Closure(this, "increaseCount", 645765549)) );
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1041440582:
					{
						return this.inbox;
					}
					
					
					case 1614086999:
					{
						return this.offers;
					}
					
					
					case 335213187:
					{
						return this.gifts;
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Converts the untyped arguments to each method's parameter types; increaseCount has no
		/// result, so that case falls through to return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1921943198:
					{
						return ((bool) (this.applyCampaign(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]))) );
					}
					
					
					case 1522032152:
					{
						return ((bool) (this.applyCampaignInner(((object) (dynargs[0]) ), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]))) );
					}
					
					
					case 714204512:
					{
						return ((bool) (this.checkConditions(((object) (dynargs[0]) ), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]))) );
					}
					
					
					case 209139240:
					{
						return ((bool) (this.applyInboxCampaign(((object) (dynargs[0]) ), global::haxe.lang.Runtime.toDouble(dynargs[1]))) );
					}
					
					
					case 645765549:
					{
						this.increaseCount(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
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
		
		
		/// <summary>
		/// Appends the five field names, then lets the base class add its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			{
				baseArr.push("gifts");
				baseArr.push("offers");
				baseArr.push("inbox");
				baseArr.push("defs");
				baseArr.push("storage");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
		public global::evtedor.core.DataStorage storage;
		public global::evtedor.core.DefStorage defs;
		public global::evtedor.modules.InboxModule inbox;
		public global::evtedor.modules.OffersModule offers;
		public global::evtedor.modules.GiftModule gifts;
		private static global::System.Collections.Generic.Dictionary<string, int> __hx_doubleClickTimes;
		private static global::System.Collections.Generic.Dictionary<string, int> __hx_doubleClickCounts;
		
	}
	
	
}


#pragma warning disable 109
namespace evtedor.modules {
	/// <summary>
	/// Manages pending gifts: tryAddGift stores one when its definition exists, and recieveGift
	/// pays out its rewards through the player module and deletes it.
	/// </summary>
	public class GiftModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves storage, defs and player null until assigned.
		/// </summary>
		public GiftModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public GiftModule(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player) {
			unchecked {
				global::evtedor.modules.GiftModule.__hx_ctor_evtedor_modules_GiftModule(this, storage, defs, player);
			}
		}
		
		
		protected static void __hx_ctor_evtedor_modules_GiftModule(global::evtedor.modules.GiftModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player) {
			unchecked {
				__hx_this.storage = storage;
				__hx_this.defs = defs;
				__hx_this.player = player;
			}
		}
		
		
		/// <summary>
		/// Throws when the gift id has no pending entry or no definition; otherwise pays the
		/// rewards, removes the pending entry and returns the rewards array.
		/// </summary>
		public virtual global::haxe.root.Array recieveGift(string id, double time) {
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object data = ( (selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "gifts", 335213187, true) : null );
				// The stored value is the campaign id written by addGift, which is then used to
				// label the rewards.
				string s = ( (data != null) ? global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(data, id)) : null );
				if (( s == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GiftModule.hx:14: characters 26-60)");
				}
				
				object giftData = ((object) (this.defs._get(new global::haxe.root.Array(new object[]{"gifts", id}))) );
				if (( giftData == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GiftModule.hx:17: characters 44-70)");
				}
				
				// The campaign id is passed both inside a one-field dynamic object and as the
				// ReturnReward change reason.
				global::haxe.root.Array rewards = this.player.recieveRewards(giftData, new global::haxe.lang.DynamicObject(new int[]{1064359999}, new object[]{s}, new int[]{}, new double[]{}), global::evtedor.ResourceChangeReason.ReturnReward(s), true, time);
				// The entry is removed only after recieveRewards returns, so if that call throws
				// the gift stays pending and can be claimed again.
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "gifts", id}));
				return rewards;
			}
		}
		
		
		/// <summary>
		/// Creates the gifts object when none exists; adding an id that is already pending
		/// overwrites its campaign id, so one gift id holds at most one pending entry.
		/// </summary>
		public virtual void addGift(string id, string campaignId) {
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object data = ( (selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "gifts", 335213187, true) : null );
				object data1 = ( (data != null) ? data : new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}) );
				global::haxe.root.Reflect.setField(data1, ((string) (id) ), campaignId);
				// Writing the whole gifts object back through the store keeps a newly created
				// object from being lost when self.gifts was missing.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "gifts"}), data1);
			}
		}
		
		
		/// <summary>
		/// Returns true and records the gift only when its definition exists; otherwise logs the
		/// unknown id and returns false without touching storage.
		/// </summary>
		public virtual bool tryAddGift(string id, double time, string campaignId) {
			unchecked {
				object giftData = ((object) (this.defs._get(new global::haxe.root.Array(new object[]{"gifts", id}))) );
				if (( giftData != null )) {
					this.addGift(id, campaignId);
					return true;
				}
				else {
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("gift ", ((string) (id) )), " no exist") , ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"tryAddGift", "evtedor.modules.GiftModule", "GiftModule.hx"}, new int[]{1981972957}, new double[]{35}));
					return false;
				}
				
			}
		}
		
		
		/// <summary>
		/// Assigns storage, defs or player by name hash; other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
						return value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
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
		}
		
		
		/// <summary>
		/// Returns bound closures for the three gift methods and the stored references for the
		/// three fields.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1745514166:
					{
						return ((object) (new global::haxe.lang.Closure(this, "tryAddGift", 1745514166)) );
					}
					
					
					case 10633905:
					{
						return ((object) (new global::haxe.lang.Closure(this, "addGift", 10633905)) );
					}
					
					
					case 910469355:
					{
						return ((object) (new global::haxe.lang.Closure(this, "recieveGift", 910469355)) );
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 934865761:
					{
						return ((object) (this.player) );
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// addGift returns nothing, so its case falls through to return null; the other two return
		/// their results.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1745514166:
					{
						return ((bool) (this.tryAddGift(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]))) );
					}
					
					
					case 10633905:
					{
						this.addGift(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
						break;
					}
					
					
					case 910469355:
					{
						return ((global::haxe.root.Array) (this.recieveGift(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]))) );
					}
					
					
					default:
					{
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Lists player, defs and storage before the base class's fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			{
				baseArr.push("player");
				baseArr.push("defs");
				baseArr.push("storage");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
		public global::evtedor.core.DataStorage storage;
		public global::evtedor.core.DefStorage defs;
		public global::evtedor.modules.PlayerModule player;
	}
	
	
}


#pragma warning restore 109
