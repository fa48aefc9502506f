namespace evtedor.client {
	/// <summary>
	/// What the client asks of the shared logic beyond commands and queries: perk providers for
	/// the player, the map's owner and a clan, and battle skill defs of hero skills.
	/// </summary>
	public class ClientApi : global::haxe.lang.HxObject {
		
		public ClientApi(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public ClientApi(global::evtedor.Context context) {
			global::evtedor.client.ClientApi.__hx_ctor_evtedor_client_ClientApi(this, context);
		}
		
		
		protected static void __hx_ctor_evtedor_client_ClientApi(global::evtedor.client.ClientApi __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
		}
		
		
		public static global::evtedor.client.ClientApi create(global::evtedor.Context context) {
			return new global::evtedor.client.ClientApi(context);
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Perks of the owner of the map in storage (another player's base when switched to it);
		/// with no owner there, the player's own.
		/// </summary>
		public virtual global::evtedor.modules.perks.IPerksProvider getTargetPerkProvider() {
			if (global::haxe.lang.Runtime.getField(this.context.storage.data, "owner", 947296307, true) == null) {
				return this.getSelfPerkProvider();
			}
			
			return new global::evtedor.modules.perks.OwnerPerkProvider(this.context.storage, this.context.defs, this.context.modules.perks.idsProvider);
		}
		
		
		public virtual global::evtedor.modules.perks.IPerksProvider getSelfPerkProvider() {
			return new global::evtedor.modules.perks.SelfPerkProvider(this.context.storage, this.context.defs, this.context.modules.perks.idsProvider);
		}
		
		
		/// <summary>
		/// Perks of a clan from its perk tree levels (tree id to perk id to level); null gives no
		/// perks.
		/// </summary>
		public virtual global::evtedor.modules.perks.IPerksProvider getClanPerkProvider(object trees) {
			return new global::evtedor.modules.perks.ClanPerksProvider(this.context.defs, trees, this.context.modules.perks.idsProvider);
		}
		
		
		public virtual global::evtedor.battle.skills.SkillDef getBattleHeroSkillDef(string skillId) {
			object skillDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId}));
			if (skillDef == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/client/ClientApi.hx:32: characters 18-54)");
			}
			
			return global::evtedor.BattleConverter.convertHeroSkillDef(skillDef);
		}
		
		
	}
}
