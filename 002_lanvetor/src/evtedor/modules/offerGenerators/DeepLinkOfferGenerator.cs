/*
 * Turns a pending deep-link offer id, stored under self.offers.deepLinkOfferId, into a current
 * offer built from the matching offerPacks def. createOffer reads that id and then deletes it from
 * DataStorage, so each stored id yields at most one offer. The tier, profit and rewards come from
 * the pack, not from the method's own tier argument. The offer's end time is the caller's time
 * plus getPackDuration from the base class.
 */
using System;
using evtedor.core;
using evtedor.modules.offerGenerators;
using haxe.root;

namespace evtedor.modules.offerGenerators {
	public class DeepLinkOfferGenerator : global::evtedor.modules.offerGenerators.OfferGeneratorBase {
		
		/// <summary>
		/// Runs none of the static helper's setup, so offers is not assigned by this constructor.
		/// </summary>
		public DeepLinkOfferGenerator(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public DeepLinkOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers) : base(haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.DeepLinkOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_DeepLinkOfferGenerator(this, storage, defs, random, offers);
		}
		
		
		/// <summary>
		/// This base helper takes defs, random, offers, storage in that order, unlike the
		/// storage-first order of the hero base helper used by the sibling generators.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_offerGenerators_DeepLinkOfferGenerator(global::evtedor.modules.offerGenerators.DeepLinkOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.modules.RandomModule random, global::evtedor.modules.OffersModule offers) {
			global::evtedor.modules.offerGenerators.OfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_OfferGeneratorBase(__hx_this, defs, random, offers, storage);
			__hx_this.offers = offers;
		}
		
		
		public override string getType() {
			return "deepLink";
		}
		
		
		public override string getTypeSlot() {
			return "deepLink";
		}
		
		
		/// <summary>
		/// The tier and paymentStatus arguments are not used; the offer's tier is read from the
		/// pack.
		/// </summary>
		public override void createOffer(object tier, string paymentStatus, double time) {
			// A missing self, self.offers or deepLinkOfferId makes the chain yield null. The
			// method then returns without an offer, so calling it with no pending id does nothing.
			object tmpSelf = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object tmp = ( (tmpSelf != null) ? global::haxe.lang.Runtime.getField(tmpSelf, "offers", 1614086999, true) : default(object) );
			string tmp2 = ( (tmp != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tmp, "deepLinkOfferId", 289441009, true)) : default(string) );
			string tmp3 = ( (tmp2 != null) ? tmp2 : default(string) );
			if ((tmp3 == null)) {
				return;
			}
			
			// A stored id with no offerPacks entry throws before the delete below runs, so the id
			// stays stored.
			object offerPack = this.defs._get(new global::haxe.root.Array<object>(new object[]{"offerPacks", tmp3}));
			if ((offerPack != null)) {
			}
			else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/DeepLinkOfferGenerator.hx:29: characters 24-68)");
			}
			
			// The id is cleared before the offer is set, so a second call returns at the null
			// check above.
			this.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "offers", "deepLinkOfferId"}));
			global::evtedor.modules.OffersModule tmp4 = this.offers;
			string tmp5 = this.getType();
			string tmp6 = this.getTypeSlot();
			string tmp7 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offerPack, "tier", 1291633954, true));
			// profit is truncated to int here and widened back to double when it is placed in the
			// offer.
			int tmp8 = ((int) (global::haxe.lang.Runtime.getField_f(offerPack, "profit", 894630852, true)) );
			object tmp9 = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.lang.Runtime.getField(offerPack, "rewards", 733865508, true));
			// The end time is time plus this duration; for example, time 1000 and duration 3600
			// give 4600.
			double tmp10 = this.getPackDuration();
			object tmp11 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			// The session number falls back to 0 when self is missing.
			object tmp12 = ( (tmp11 != null) ? ( global::haxe.lang.Runtime.getField_f(tmp11, "sessionNumber", 294139583, true) ) : default(object) );
			// The offer holds the strings "local1", the rewards, the slot, the pack tier and the
			// type, and the numbers session number, time, end time and profit.
			tmp4.setCurrentOffer(new global::haxe.lang.DynamicObject(new int[]{255585722, 733865508, 958456280, 1291633954, 1292432058}, new object[]{"local1", tmp9, tmp6, tmp7, tmp5}, new int[]{88341268, 99632527, 790726024, 894630852}, new double[]{(( (tmp12 != null) ? global::haxe.lang.Runtime.toInt(tmp12) : 0 )), time, (time + tmp10), ((double) (tmp8) )}));
		}
		
		
		/// <summary>
		/// Method hashes return bound Closures; every other hash goes to the base.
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
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
	}
}
