/*
 * Keeps a player's inbox messages in the shared data storage under the path self → inboxMessages →
 * message id, and pays out their rewards. Reads go straight to storage.data, while writes and
 * deletions go through storage._set and storage._delete with that path. A claim first checks that
 * the message has not expired, meaning its time plus its duration has not yet passed. It then
 * sends resources to the player module, heroes to the heroes module and chests to the chests
 * module, and finally deletes only the reward. The dynamic field hooks at the end let the Haxe
 * runtime read, set and call members by name hash.
 */
using System;
using haxe.lang;
using haxe;
using haxe.root;

namespace evtedor.modules{
	public class InboxModule : haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves all five dependency fields null, so every method fails on use until storage at
		/// least has been assigned, for example through __hx_setField.
		/// </summary>
		public InboxModule(haxe.lang.EmptyObject empty) {
		}
		
		public InboxModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.chests.ChestsModule chestsModule, PlayerModule playerModule, evtedor.modules.heroes.HeroesModule heroesModule) {
			global::evtedor.modules.InboxModule.__hx_ctor_evtedor_modules_InboxModule(this, storage, defs, chestsModule, playerModule, heroesModule);
		}
		
		
		/// <summary>
		/// Copies the five dependencies as given, with no null checks. A null storage only surfaces
		/// at the first method call.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_InboxModule(global::evtedor.modules.InboxModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.chests.ChestsModule chestsModule, PlayerModule playerModule, evtedor.modules.heroes.HeroesModule heroesModule) {
			unchecked {
				{
					__hx_this.storage = storage;
					__hx_this.defs = defs;
					__hx_this.chestsModule = chestsModule;
					__hx_this.playerModule = playerModule;
					__hx_this.heroesModule = heroesModule;
				}
			}
		}
		
		
		public evtedor.core.DataStorage storage;
		
		public evtedor.core.DefStorage defs;
		
		public evtedor.modules.chests.ChestsModule chestsModule;
		
		public PlayerModule playerModule;
		
		public evtedor.modules.heroes.HeroesModule heroesModule;
		
		public virtual object getMessageById(string id) {
			unchecked {
				// Both a missing self object and a missing inboxMessages map end in the throw
				// below.
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object inboxMessages = ( (self != null) ? (global::haxe.lang.Runtime.getField(self, "inboxMessages", 24930866, true)) : (null) );
				if (( inboxMessages == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InboxModule.hx:14: characters 18-56)");
				}
				
				// An unknown id returns null rather than throwing. Only a missing inbox map
				// throws.
				return global::haxe.root.Reflect.field(inboxMessages, id);
			}
		}
		
		
		public virtual void addMessage(object message) {
			unchecked {
				// The message's own id field, turned into a string, becomes the last path key.
				// Adding a message whose id already exists replaces the stored one.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "inboxMessages", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(message, "id", 23515, true))}), message);
			}
		}
		
		
		/// <summary>
		/// Removes every message whose time plus duration lies strictly before the given time.
		/// </summary>
		public virtual void deleteOldMessages(double time) {
			unchecked {
				global::evtedor.modules.InboxModule owner = this;
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object inboxMessages = ( (self != null) ? (global::haxe.lang.Runtime.getField(self, "inboxMessages", 24930866, true)) : (null) );
				if (inboxMessages != null) {
					object messages = inboxMessages;
					// The key list is taken once, before any removal, and the loop walks that
					// list.
					global::haxe.root.Array<object> keys = ((global::haxe.root.Array<object>) (global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(messages)) );
					int index = 0;
					while ((index < keys.length)) {
						string i = global::haxe.lang.Runtime.toString(keys.__get(index));
						(index)++;
						// Example: a message with time 100 and duration 50 is removed when time is
						// 151. It is kept when time is exactly 150.
						if ((time > (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(messages, i), "time", 1291635725, true) + global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(messages, i), "duration", 344854356, true)))) {
							owner.removeMessage(i);
						}
						
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Deletes the whole message at the same path that removeMessage uses.
		/// </summary>
		public virtual void deleteInboxMessage(string id) {
			unchecked {
				this.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "inboxMessages", id}));
			}
		}
		
		
		/// <summary>
		/// Returns one info entry per granted hero and per opened chest. The list is empty when the
		/// message carries no reward.
		/// </summary>
		public virtual global::haxe.root.Array<object> claimInboxMessageRewards(string id, double time) {
			unchecked {
				global::evtedor.modules.InboxModule owner = this;
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object inboxMessages = ( (self != null) ? (global::haxe.lang.Runtime.getField(self, "inboxMessages", 24930866, true)) : (null) );
				// An unknown id and a missing inbox both lead to the throw below.
				object found = ( (inboxMessages != null) ? (global::haxe.root.Reflect.field(inboxMessages, id)) : (null) );
				if (( found == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/InboxModule.hx:36: characters 28-70)");
				}
				
				object message = found;
				global::haxe.root.Array<object> info = new global::haxe.root.Array<object>();
				
				// Uses the same expiry test as deleteOldMessages, so a message is still claimable
				// at exactly time plus duration.
				if ((time > (global::haxe.lang.Runtime.getField_f(message, "time", 1291635725, true) + global::haxe.lang.Runtime.getField_f(message, "duration", 344854356, true)))) {
					throw global::haxe.lang.HaxeException.wrap("Время этой новости уже прошло. Нельзя забрать награду");
				}
				
				object reward = global::haxe.lang.Runtime.getField(message, "reward", 186260335, true);
				// Without a reward nothing is granted and the message stays unchanged. This also
				// holds after an earlier successful claim has removed the reward.
				if (( reward != null )) {
					object resources = global::haxe.lang.Runtime.getField(reward, "resources", 967890917, true);
					if (( resources != null )) {
						owner.playerModule.addResources(resources, ResourceChangeReason.InboxReward);
					}
					
					global::haxe.root.Array<object> heroes = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(reward, "heroes", 138740456, true)) );
					if (( heroes != null )) {
						int heroIndex = 0;
						while ((heroIndex < heroes.length)) {
							object hero = heroes.__get(heroIndex);
							(heroIndex)++;
							object boost = global::haxe.lang.Runtime.getField(hero, "boost", 922232611, true);
							// Each hero is added by its defId, together with a dynamic object
							// carrying the message id, the claim time and the optional boost. The
							// numeric id that addHero returns is stored in the entry built below.
							int id1 = owner.heroesModule.addHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), new global::haxe.lang.DynamicObject(new int[]{1041440582}, new object[]{id}, new int[]{}, new double[]{}), time, ( (boost != null) ? (boost) : (null) ));
							object data = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{1158363130}, new double[]{((double) (id1) )});
							global::haxe.root.Array<object> heroData = new global::haxe.root.Array<object>(new object[]{data});
							// Each hero gives one entry that pairs a one-element array of hero
							// data with the label "goldChest".
							object p = new global::haxe.lang.DynamicObject(new int[]{142895325, 1169598145}, new object[]{heroData, "goldChest"}, new int[]{}, new double[]{});
							info.push(p);
						}
						
					}
					
					object chests = global::haxe.lang.Runtime.getField(reward, "chests", 974865042, true);
					if (( chests != null )) {
						int chestIndex = 0;
						global::haxe.root.Array<object> chestKeys = ((global::haxe.root.Array<object>) (global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(chests)) );
						while ((chestIndex < chestKeys.length)) {
							string k = global::haxe.lang.Runtime.toString(chestKeys.__get(chestIndex));
							(chestIndex)++;
							object v = global::haxe.root.Reflect.field(chests, k);
							// The whole count for kind k is credited first, then the loop below
							// opens that many chests of kind k. Example: v = 3 credits three
							// chests, opens three and pushes three entries, each holding that
							// opening's result and k.
							owner.chestsModule.addChests(k, time, global::haxe.lang.Runtime.toInt(v), new global::haxe.lang.DynamicObject(new int[]{1041440582}, new object[]{id}, new int[]{}, new double[]{}));
							int opened = 0;
							int count = global::haxe.lang.Runtime.toInt(v);
							while ((opened < count)) {
								(opened)++;
								global::haxe.root.Array<object> chestResources = ((global::haxe.root.Array<object>) (owner.chestsModule.openChest(k, time)) );
								object p1 = new global::haxe.lang.DynamicObject(new int[]{142895325, 1169598145}, new object[]{chestResources, k}, new int[]{}, new double[]{});
								info.push(p1);
							}
							
						}
						
					}
					
					// Only the reward subpath is deleted, so the message stays in the inbox. This
					// step runs after all grants, so if any grant throws, the reward is still
					// stored.
					owner.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "inboxMessages", id, "reward"}));
				}
				
				return info;
			}
		}
		
		
		/// <summary>
		/// Deletes the whole message entry. An expired message is removed this way by
		/// deleteOldMessages.
		/// </summary>
		public virtual void removeMessage(string id) {
			unchecked {
				this.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "inboxMessages", id}));
			}
		}
		
		
		/// <summary>
		/// Assigns a field chosen by its name hash. Each case casts the value to the field's type,
		/// so a value of the wrong type throws an InvalidCastException.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1506658740:
					{
						this.heroesModule = ((global::evtedor.modules.heroes.HeroesModule) (@value) );
						return @value;
					}
					
					
					case 1019532013:
					{
						this.playerModule = ((PlayerModule) (@value) );
						return @value;
					}
					
					
					case 1973298398:
					{
						this.chestsModule = ((global::evtedor.modules.chests.ChestsModule) (@value) );
						return @value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (@value) );
						return @value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (@value) );
						return @value;
					}
					
					
					default:
					{
						// Hashes that match none of the five fields go to the base object.
						return base.__hx_setField(field, hash, @value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Data fields return their current value. Method names return a Closure bound to this
		/// instance, which the runtime can call later.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1973298398:
					{
						return this.chestsModule;
					}
					
					
					case 1019532013:
					{
						return this.playerModule;
					}
					
					
					case 1506658740:
					{
						return this.heroesModule;
					}
					
					
					case 2074582531:
					{
						return new global::haxe.lang.Closure(this, "getMessageById", 2074582531);
					}
					
					
					case 26960294:
					{
						return new global::haxe.lang.Closure(this, "addMessage", 26960294);
					}
					
					
					case 1251012136:
					{
						return new global::haxe.lang.Closure(this, "deleteOldMessages", 1251012136);
					}
					
					
					case 1303147500:
					{
						return new global::haxe.lang.Closure(this, "deleteInboxMessage", 1303147500);
					}
					
					
					case 2095707879:
					{
						return new global::haxe.lang.Closure(this, "claimInboxMessageRewards", 2095707879);
					}
					
					
					case 1925943779:
					{
						return new global::haxe.lang.Closure(this, "removeMessage", 1925943779);
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Calls a method by hash, converting each argument from dynargs to its declared type. The
		/// void methods break out of the switch and end at the final return, which yields null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1925943779:
					{
						this.removeMessage(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 2095707879:
					{
						return this.claimInboxMessageRewards(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
					
					
					case 1303147500:
					{
						this.deleteInboxMessage(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 1251012136:
					{
						this.deleteOldMessages(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 26960294:
					{
						this.addMessage(dynargs[0]);
						break;
					}
					
					
					case 2074582531:
					{
						return this.getMessageById(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
			}
			return default(object);
		}
		
		
		/// <summary>
		/// Adds only the five dependency field names, not the methods, before the base class adds
		/// its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("heroesModule");
				baseArr.push("playerModule");
				baseArr.push("chestsModule");
				baseArr.push("defs");
				baseArr.push("storage");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
	}
}
