/*
 * Routes clan boost offers to the server instead of building them on the client. createOffer packs
 * its three arguments into an ExecuteServerCommand change and pushes it onto the shared
 * TransactionManager's changes list, so OffersModule is never touched. Setup runs through the
 * static helper, which calls the hero-generator base helper before storing offers and
 * serverCommands. The __hx_ overrides make serverCommands reachable through reflective get, set
 * and field listing.
 */
using System;
using evtedor.core;
using evtedor.modules.offerGenerators;
using haxe.root;

namespace evtedor.modules.offerGenerators {
	public class ClanBoostOfferGenerator : global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase {
		
		/// <summary>
		/// Runs none of the static helper's setup, so offers and serverCommands are not assigned by
		/// this constructor.
		/// </summary>
		public ClanBoostOfferGenerator(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public ClanBoostOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.core.TransactionManager serverCommands) : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.ClanBoostOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_ClanBoostOfferGenerator(this, storage, defs, random, offers, serverCommands);
		}
		
		
		/// <summary>
		/// The base helper runs first, so the inherited fields are set up before this class stores
		/// its own; offers is assigned again after that call.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_offerGenerators_ClanBoostOfferGenerator(global::evtedor.modules.offerGenerators.ClanBoostOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers, global::evtedor.core.TransactionManager serverCommands) {
			global::evtedor.modules.offerGenerators.HeroOfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_HeroOfferGeneratorBase(__hx_this, storage, defs, random, offers);
			__hx_this.offers = offers;
			__hx_this.serverCommands = serverCommands;
		}
		
		
		/// <summary>
		/// Receives the queued command in createOffer, so it must be set before createOffer runs.
		/// </summary>
		public global::evtedor.core.TransactionManager serverCommands;
		
		public override string getType() {
			return "clan";
		}
		
		
		/// <summary>
		/// The slot is "defense" while the type is "clan", so this generator reports the same slot
		/// as DefenseBoostOfferGenerator.
		/// </summary>
		public override string getTypeSlot() {
			return "defense";
		}
		
		
		/// <summary>
		/// The arguments go into the command array in the order tier, paymentStatus, time, and
		/// nothing is passed to setCurrentOffer here.
		/// </summary>
		public override void createOffer(object tier, string paymentStatus, double time) {
			this.serverCommands.changes.push(global::evtedor.core.Change.ExecuteServerCommand("createClanBoostOffer", new global::haxe.root.Array<object>(new object[]{tier, paymentStatus, time})));
		}
		
		
		/// <summary>
		/// Only the serverCommands case is handled; every other hash is forwarded to the base
		/// class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 192656043:
				{
					this.serverCommands = ((global::evtedor.core.TransactionManager) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// The three method cases return a Closure bound to this instance, the serverCommands case
		/// returns the field, and any other hash goes to the base.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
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
				
				
				case 192656043:
				{
					return this.serverCommands;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Pushes this class's own field name first, and the base then appends its own names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("serverCommands");
			base.__hx_getFields(baseArr);
		}
		
	}
}
