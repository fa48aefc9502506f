/*
 * Builds a campaign definition from a dynamic object. The body field becomes a
 * DeepLinkCampaignDef_body, and each entry of the conditions array becomes a
 * DeepLinkCampaignDef_conditions_element, kept in the same order. Both are stored once and
 * returned through get-only properties.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class DeepLinkCampaignDef{
		public DeepLinkCampaignDef(Object value) {
			this._body = new DeepLinkCampaignDef_body(Runtime.getField(value, "body", 1092319906, true));
			haxe.root.Array conditions = ((haxe.root.Array) (Runtime.getField(value, "conditions", 825785976, true)) );
			int index = 0;
			int count = conditions.length;
			// The array is sized from the source length before filling, so an empty conditions
			// array gives a zero-length array, not null. If the cast gives null, reading length
			// throws.
			DeepLinkCampaignDef_conditions_element[] elements = new DeepLinkCampaignDef_conditions_element[count];
			this._conditions = elements;
			while (index < count) {
				int i = index++;
				Object condition = conditions.__get(i);
				this._conditions[i] = new DeepLinkCampaignDef_conditions_element(condition);
			}
		}
		
		
		protected DeepLinkCampaignDef_body _body;
		
		protected DeepLinkCampaignDef_conditions_element[] _conditions;
		
		public DeepLinkCampaignDef_conditions_element[] conditions {
			get {
				return this._get_conditions();
			}
		}
		
		
		public DeepLinkCampaignDef_body body {
			get {
				return this._get_body();
			}
		}
		
		
		protected DeepLinkCampaignDef_body _get_body() {
			return this._body;
		}
		
		
		protected DeepLinkCampaignDef_conditions_element[] _get_conditions() {
			return this._conditions;
		}
		
		
	}
}
