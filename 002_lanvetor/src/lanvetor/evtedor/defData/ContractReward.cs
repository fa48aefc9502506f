/*
 * Holds up to three reward parts read from a dynamic object. Each part is built into its own typed
 * definition only when its key is present.
 */
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ContractReward {
		protected ContractReward_heroBoostConsumables _heroBoostConsumables;
		
		protected ContractReward_heroBoostConsumables _get_heroBoostConsumables() {
			return this._heroBoostConsumables;
		}
		
		public ContractReward_heroBoostConsumables heroBoostConsumables {
			get { return _get_heroBoostConsumables(); }
		}
		
		protected HeroPartRewardDef _heroPart;
		
		protected HeroPartRewardDef _get_heroPart() {
			return this._heroPart;
		}
		
		public HeroPartRewardDef heroPart {
			get { return _get_heroPart(); }
		}
		
		protected ContractReward_resource _resource;
		
		protected ContractReward_resource _get_resource() {
			return this._resource;
		}
		
		public ContractReward_resource resource {
			get { return _get_resource(); }
		}
		
		/// <summary>
		/// Each part is independent, so any combination of the three may be null. For example, a
		/// source with only resource yields a resource object, and heroBoostConsumables and
		/// heroPart stay null.
		/// </summary>
		public ContractReward(object value) {
			if (global::haxe.root.Reflect.hasField(value, "heroBoostConsumables")) {
				this._heroBoostConsumables = new ContractReward_heroBoostConsumables(global::haxe.lang.Runtime.getField(value, "heroBoostConsumables", 758636583, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroPart")) {
				this._heroPart = new HeroPartRewardDef(global::haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "resource")) {
				this._resource = new ContractReward_resource(global::haxe.lang.Runtime.getField(value, "resource", 312499406, true));
			}
		}
	}
}
