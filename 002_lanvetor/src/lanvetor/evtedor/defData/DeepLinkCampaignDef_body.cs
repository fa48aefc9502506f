/*
 * Holds the optional payloads of a campaign body, read from a dynamic object: gift and offerPack
 * as strings, and inboxMessage as an InboxMessage built from its sub-object. Each is set only when
 * Reflect.hasField finds it, so any mix of the three, including none, can be present.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class DeepLinkCampaignDef_body{
		public DeepLinkCampaignDef_body(Object value) {
			// A missing field leaves its backing field null, and the matching property returns
			// that null unchanged, so callers must check each payload.
			if (Reflect.hasField(value, "gift")) {
				this._gift = Runtime.toString(Runtime.getField(value, "gift", 1147469808, true));
			}
			if (Reflect.hasField(value, "inboxMessage")) {
				this._inboxMessage = new lanvetor.evtedor.gameData.InboxMessage(Runtime.getField(value, "inboxMessage", 558650145, true));
			}
			if (Reflect.hasField(value, "offerPack")) {
				this._offerPack = Runtime.toString(Runtime.getField(value, "offerPack", 221767317, true));
			}
		}
		
		
		protected string _gift;
		
		protected lanvetor.evtedor.gameData.InboxMessage _inboxMessage;
		
		protected string _offerPack;
		
		public string offerPack {
			get {
				return this._get_offerPack();
			}
		}
		
		
		public lanvetor.evtedor.gameData.InboxMessage inboxMessage {
			get {
				return this._get_inboxMessage();
			}
		}
		
		
		public string gift {
			get {
				return this._get_gift();
			}
		}
		
		
		protected string _get_gift() {
			return this._gift;
		}
		
		
		protected lanvetor.evtedor.gameData.InboxMessage _get_inboxMessage() {
			return this._inboxMessage;
		}
		
		
		protected string _get_offerPack() {
			return this._offerPack;
		}
		
		
	}
}
