/*
 * Holds the arguments of one DefenseBoostOfferGenerator.createOffer call and forwards them to
 * generateTwoHeroesOffer on the captured generator when invoked with no arguments. createOffer
 * builds it only after finding at least one buffing hero. It returns null because the forwarded
 * method returns nothing.
 */
using System;
using evtedor.modules.offerGenerators;
using haxe.root;

namespace evtedor.modules.offerGenerators {
	public class DefenseBoostOfferGenerator_createOffer_81__Fun : global::haxe.lang.Function {
		
		public DefenseBoostOfferGenerator_createOffer_81__Fun(double time, object tier, string paymentStatus, double duration, global::haxe.root.Array<object> allBuffingHeroes, global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator _gthis) : base(0, 0) {
			this.time = time;
			this.tier = tier;
			this.paymentStatus = paymentStatus;
			this.duration = duration;
			this.allBuffingHeroes = allBuffingHeroes;
			this._gthis = _gthis;
		}
		
		
		public double time;
		
		public object tier;
		
		public string paymentStatus;
		
		public double duration;
		
		public global::haxe.root.Array<object> allBuffingHeroes;
		
		public global::evtedor.modules.offerGenerators.DefenseBoostOfferGenerator _gthis;
		
		/// <summary>
		/// The player level and the hero-count settings are read inside generateTwoHeroesOffer at
		/// call time, not when this object was built.
		/// </summary>
		public override object __hx_invoke0_o() {
			this._gthis.generateTwoHeroesOffer(this.allBuffingHeroes, this.tier, this.paymentStatus, this.time, this.duration);
			return null;
		}
		
	}
}
