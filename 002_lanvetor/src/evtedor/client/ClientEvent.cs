/*
 * Defines the client events as a Haxe enum: static factories build one sealed subclass per case,
 * each storing its arguments in readonly fields, passing its fixed index to the base, and
 * reporting its name through getTag and its arguments through getParams. Indexes run 0 to 14 in
 * the same order as __hx_constructs. ClanRequestRejected takes no arguments, so it is one shared
 * static instance rather than a factory, and its subclass does not override getParams.
 */
using System;
using haxe.root;
using haxe.lang;

namespace evtedor.client {

	///<summary>
	/// Events for the client, carried in a Change.ClientEvent of the command's changes; the client
	/// tells them apart by getTag() and reads the fields of the case.
	///</summary>
	public class ClientEvent : global::haxe.lang.Enum {
		/// <summary>
		/// Protected, so events can only be the subclasses below.
		/// </summary>
		protected ClientEvent(int index) : base (index) {}
		
		/// <summary>
		/// Each factory call returns a new instance; reason and result are untyped objects passed
		/// through as given.
		/// </summary>
		public static global::evtedor.client.ClientEvent HeroRewardAdded(object reason, object result) {
			return new global::evtedor.client.ClientEvent_HeroRewardAdded(reason, result);
		}
		
		public static global::evtedor.client.ClientEvent OfferGenerated(string tier, string slot) {
			return new global::evtedor.client.ClientEvent_OfferGenerated(tier, slot);
		}
		
		public static global::evtedor.client.ClientEvent ChestAdded(string chestId, int count, object reason) {
			return new global::evtedor.client.ClientEvent_ChestAdded(chestId, count, reason);
		}
		
		public static global::evtedor.client.ClientEvent ClanCreated(object clan, bool join) {
			return new global::evtedor.client.ClientEvent_ClanCreated(clan, join);
		}
		
		public static global::evtedor.client.ClientEvent ClanRemoved(bool kicked, global::haxe.root.Array removedHeroes) {
			return new global::evtedor.client.ClientEvent_ClanRemoved(kicked, removedHeroes);
		}
		
		public static global::evtedor.client.ClientEvent ClanCreateError(string error) {
			return new global::evtedor.client.ClientEvent_ClanCreateError(error);
		}
		
		/// <summary>
		/// Built once when the class initializes; every use gets this same object, so reference
		/// equality holds for this case alone.
		/// </summary>
		public static readonly global::evtedor.client.ClientEvent ClanRequestRejected = new global::evtedor.client.ClientEvent_ClanRequestRejected();
		
		/// <summary>
		/// Factories with parameters, like this one, build a fresh event per call.
		/// </summary>
		public static global::evtedor.client.ClientEvent ClanDonateLevelReached(int level) {
			return new global::evtedor.client.ClientEvent_ClanDonateLevelReached(level);
		}
		
		public static global::evtedor.client.ClientEvent NameChanged(string oldName, string newName, int renameCount, int cost) {
			return new global::evtedor.client.ClientEvent_NameChanged(oldName, newName, renameCount, cost);
		}
		
		public static global::evtedor.client.ClientEvent NpcChainSpawned(object @event) {
			return new global::evtedor.client.ClientEvent_NpcChainSpawned(@event);
		}
		
		public static global::evtedor.client.ClientEvent HeroAbilitiesChanged(int heroId) {
			return new global::evtedor.client.ClientEvent_HeroAbilitiesChanged(heroId);
		}
		
		public static global::evtedor.client.ClientEvent OfferwallAwardReceived(int amount, string currency) {
			return new global::evtedor.client.ClientEvent_OfferwallAwardReceived(amount, currency);
		}
		
		public static global::evtedor.client.ClientEvent VideoRewardReceived(string id) {
			return new global::evtedor.client.ClientEvent_VideoRewardReceived(id);
		}
		
		public static global::evtedor.client.ClientEvent ScientificRevenueDataChanged(global::haxe.root.Array data) {
			return new global::evtedor.client.ClientEvent_ScientificRevenueDataChanged(data);
		}
		
		public static global::evtedor.client.ClientEvent GlobalMapCellLost(string cellId) {
			return new global::evtedor.client.ClientEvent_GlobalMapCellLost(cellId);
		}
		
		/// <summary>
		/// Names in index order: the position of each name equals the index its subclass passes to
		/// the base constructor, HeroRewardAdded 0 through GlobalMapCellLost 14.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"HeroRewardAdded", "OfferGenerated", "ChestAdded", "ClanCreated", "ClanRemoved", "ClanCreateError", "ClanRequestRejected", "ClanDonateLevelReached", "NameChanged", "NpcChainSpawned", "HeroAbilitiesChanged", "OfferwallAwardReceived", "VideoRewardReceived", "ScientificRevenueDataChanged", "GlobalMapCellLost"};
		
	}
	
	
	/// <summary>
	/// Index 0; both fields are untyped objects, so the receiver must know their types.
	/// </summary>
	public sealed class ClientEvent_HeroRewardAdded : global::evtedor.client.ClientEvent {
		
		public ClientEvent_HeroRewardAdded(object reason, object result) : base(0) {
			this.reason = reason;
			this.result = result;
		}
		
		
		public readonly object reason;
		
		public readonly object result;
		
		
		/// <summary>
		/// Returns a new Haxe array each call, with fields in constructor order: reason, then
		/// result.
		/// </summary>
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.reason, this.result});
		}
		
		
		/// <summary>
		/// getTag returns a literal rather than reading __hx_constructs, so the literal and the
		/// array entry must be kept the same by hand.
		/// </summary>
		public override string getTag() {
			return "HeroRewardAdded";
		}
		
	}
	
	
	public sealed class ClientEvent_OfferGenerated : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// tier and slot are strings kept as given.
		/// </summary>
		public ClientEvent_OfferGenerated(string tier, string slot) : base(1) {
			this.tier = tier;
			this.slot = slot;
		}
		
		
		public readonly string tier;
		
		public readonly string slot;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.tier, this.slot});
		}
		
		
		public override string getTag() {
			return "OfferGenerated";
		}
		
	}
	
	
	public sealed class ClientEvent_ChestAdded : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// Index 2; count is an int while chestId is a string and reason an untyped object.
		/// </summary>
		public ClientEvent_ChestAdded(string chestId, int count, object reason) : base(2) {
			this.chestId = chestId;
			this.count = count;
			this.reason = reason;
		}
		
		
		public readonly string chestId;
		
		public readonly int count;
		
		public readonly object reason;
		
		
		/// <summary>
		/// count is boxed into the object array, so a reader unboxes it as int.
		/// </summary>
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.chestId, this.count, this.reason});
		}
		
		
		public override string getTag() {
			return "ChestAdded";
		}
		
	}
	
	
	public sealed class ClientEvent_ClanCreated : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// Index 3; join is stored as a bool and comes out of getParams boxed.
		/// </summary>
		public ClientEvent_ClanCreated(object clan, bool join) : base(3) {
			this.clan = clan;
			this.join = join;
		}
		
		
		public readonly object clan;
		
		public readonly bool join;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.clan, this.join});
		}
		
		
		public override string getTag() {
			return "ClanCreated";
		}
		
	}
	
	
	public sealed class ClientEvent_ClanRemoved : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// readonly keeps the removedHeroes reference fixed, but the array it points to is the
		/// caller's and can still change after the event is made.
		/// </summary>
		public ClientEvent_ClanRemoved(bool kicked, global::haxe.root.Array removedHeroes) : base(4) {
			this.kicked = kicked;
			this.removedHeroes = removedHeroes;
		}
		
		
		public readonly bool kicked;
		
		public readonly global::haxe.root.Array removedHeroes;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.kicked, this.removedHeroes});
		}
		
		
		public override string getTag() {
			return "ClanRemoved";
		}
		
	}
	
	
	public sealed class ClientEvent_ClanCreateError : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// error is stored as given, null included.
		/// </summary>
		public ClientEvent_ClanCreateError(string error) : base(5) {
			this.error = error;
		}
		
		
		public readonly string error;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.error});
		}
		
		
		public override string getTag() {
			return "ClanCreateError";
		}
		
	}
	
	
	/// <summary>
	/// Has no fields, so getParams is left to the base class.
	/// </summary>
	public sealed class ClientEvent_ClanRequestRejected : global::evtedor.client.ClientEvent {
		
		public ClientEvent_ClanRequestRejected() : base(6) {
		}
		
		
		public override string getTag() {
			return "ClanRequestRejected";
		}
		
	}
	
	
	public sealed class ClientEvent_ClanDonateLevelReached : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// level is the only parameter; getParams boxes it alone in a one-element array.
		/// </summary>
		public ClientEvent_ClanDonateLevelReached(int level) : base(7) {
			this.level = level;
		}
		
		
		public readonly int level;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.level});
		}
		
		
		public override string getTag() {
			return "ClanDonateLevelReached";
		}
		
	}
	
	
	public sealed class ClientEvent_NameChanged : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// Four parameters, returned by getParams in the order oldName, newName, renameCount, cost;
		/// code that reads them by position depends on that order.
		/// </summary>
		public ClientEvent_NameChanged(string oldName, string newName, int renameCount, int cost) : base(8) {
			this.oldName = oldName;
			this.newName = newName;
			this.renameCount = renameCount;
			this.cost = cost;
		}
		
		
		public readonly string oldName;
		
		public readonly string newName;
		
		public readonly int renameCount;
		
		public readonly int cost;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.oldName, this.newName, this.renameCount, this.cost});
		}
		
		
		public override string getTag() {
			return "NameChanged";
		}
		
	}
	
	
	public sealed class ClientEvent_NpcChainSpawned : global::evtedor.client.ClientEvent {
		
		public ClientEvent_NpcChainSpawned(object @event) : base(9) {
			this.@event = @event;
		}
		
		
		/// <summary>
		/// readonly, like every payload field here, so an event's references never change after it
		/// is built.
		/// </summary>
		public readonly object @event;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.@event});
		}
		
		
		public override string getTag() {
			return "NpcChainSpawned";
		}
		
	}
	
	
	public sealed class ClientEvent_HeroAbilitiesChanged : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// heroId is an int, unlike the object and string payloads of most other cases.
		/// </summary>
		public ClientEvent_HeroAbilitiesChanged(int heroId) : base(10) {
			this.heroId = heroId;
		}
		
		
		public readonly int heroId;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.heroId});
		}
		
		
		public override string getTag() {
			return "HeroAbilitiesChanged";
		}
		
	}
	
	
	public sealed class ClientEvent_OfferwallAwardReceived : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// amount and currency come back from getParams in that order, amount boxed.
		/// </summary>
		public ClientEvent_OfferwallAwardReceived(int amount, string currency) : base(11) {
			this.amount = amount;
			this.currency = currency;
		}
		
		
		public readonly int amount;
		
		public readonly string currency;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.amount, this.currency});
		}
		
		
		public override string getTag() {
			return "OfferwallAwardReceived";
		}
		
	}
	
	
	public sealed class ClientEvent_VideoRewardReceived : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// id is a string, returned alone by getParams.
		/// </summary>
		public ClientEvent_VideoRewardReceived(string id) : base(12) {
			this.id = id;
		}
		
		
		public readonly string id;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.id});
		}
		
		
		public override string getTag() {
			return "VideoRewardReceived";
		}
		
	}
	
	
	public sealed class ClientEvent_ScientificRevenueDataChanged : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// Keeps the untyped data array by reference; getParams nests that array as the single
		/// element of a new one.
		/// </summary>
		public ClientEvent_ScientificRevenueDataChanged(global::haxe.root.Array data) : base(13) {
			this.data = data;
		}
		
		
		public readonly global::haxe.root.Array data;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.data});
		}
		
		
		public override string getTag() {
			return "ScientificRevenueDataChanged";
		}
		
	}
	
	
	public sealed class ClientEvent_GlobalMapCellLost : global::evtedor.client.ClientEvent {
		
		/// <summary>
		/// Index 14, the last; a new case would take index 15 and its name appended to
		/// __hx_constructs.
		/// </summary>
		public ClientEvent_GlobalMapCellLost(string cellId) : base(14) {
			this.cellId = cellId;
		}
		
		
		public readonly string cellId;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.cellId});
		}
		
		
		/// <summary>
		/// Must match the entry at index 14 of __hx_constructs.
		/// </summary>
		public override string getTag() {
			return "GlobalMapCellLost";
		}
		
	}
}
