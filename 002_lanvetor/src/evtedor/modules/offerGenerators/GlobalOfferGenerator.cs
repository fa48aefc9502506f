/*
 * Builds global offers from the pack list in the "global" offer settings. createOffer walks that
 * list in order and looks each pack up under offerPacks. It skips packs whose restriction the
 * RestrictionsModule reports as unmet, and passes an offer built from each remaining pack to
 * OffersModule.setCurrentOffer. Each offer's time window comes from the settings' startTime and
 * duration rather than from the time argument, and its session number is read from storage. The
 * dynamic field accessors expose the restrictions field and the overridden methods by hash, and
 * defer other names to OfferGeneratorBase.
 */
using System;

namespace evtedor.modules.offerGenerators { 
	public class GlobalOfferGenerator : OfferGeneratorBase {
		/// <summary>
		/// Set by the main constructor or through __hx_setField; createOffer consults it only for
		/// packs that carry a restriction.
		/// </summary>
		public RestrictionsModule restrictions;
		/// <summary>
		/// Builds the object without running any setup, so restrictions stays unset until assigned.
		/// </summary>
		public GlobalOfferGenerator(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		public GlobalOfferGenerator(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, OffersModule offers, RestrictionsModule restrictions) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.modules.offerGenerators.GlobalOfferGenerator.__hx_ctor_evtedor_modules_offerGenerators_GlobalOfferGenerator(this, storage, defs, offers, restrictions);
		}
		/// <summary>
		/// Runs the base setup with defs, offers and storage, then stores offers and restrictions
		/// on the instance.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_offerGenerators_GlobalOfferGenerator(global::evtedor.modules.offerGenerators.GlobalOfferGenerator __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, OffersModule offers, RestrictionsModule restrictions) {
			global::evtedor.modules.offerGenerators.OfferGeneratorBase.__hx_ctor_evtedor_modules_offerGenerators_OfferGeneratorBase(__hx_this, defs, __hx_this.random, offers, storage);
			__hx_this.offers = offers;
			__hx_this.restrictions = restrictions;
		}
		/// <summary>
		/// The type and the type slot are both the fixed string "global", and createOffer writes
		/// both into every offer.
		/// </summary>
		public override string getType() {
			return "global";
		}
		public override string getTypeSlot() {
			return "global";
		}
		public override void createOffer(object tier, string paymentStatus, double time) {
			// Settings are read once per call and supply both the pack id list and the time window
			// shared by every offer built in the loop.
			object globalOfferSettings = this.defs._get(new global::haxe.root.Array<object>(new object[]{"offerSettings", "global"}));
			int i = 0;
			global::haxe.root.Array<object> _g1 = ((global::haxe.root.Array<object>)(global::haxe.lang.Runtime.getField(globalOfferSettings, "offers", 1614086999, true)));
			while (( i < _g1.length )) {
				// Each list entry is converted to a string and used as a key under offerPacks; an
				// id with no pack throws, which ends the loop at that pack.
				object offerPackForName = this.defs._get(new global::haxe.root.Array<object>(new object[]{"offerPacks", global::haxe.lang.Runtime.toString(_g1.__get(i++))}));
				if (( offerPackForName == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/offerGenerators/GlobalOfferGenerator.hx:33: characters 23-54)");
				}
				// A pack with no restriction counts as met.
				bool restrictionsMet = true;
				object restriction = global::haxe.lang.Runtime.getField(offerPackForName, "restriction", 996864012, true);
				if (( restriction != null )) {
					restrictionsMet = this.restrictions.areRestrictionsMet(restriction);
				}
				// Skips a pack whose restriction is not met; later packs in the list are still
				// looked at.
				if (!restrictionsMet) {
					continue;
				}
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				// A missing self record gives a null session number, which is stored as 0 in the
				// offer.
				object sessionNumber = ( (( self != null )) ? (((object)(global::haxe.lang.Runtime.getField_f(self, "sessionNumber", 294139583, true)))) : (null) );
				string type = this.getType();
				string typeSlot = this.getTypeSlot();
				string offerTier = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(offerPackForName, "tier", 1291633954, true));
				int profit = ((int)(global::haxe.lang.Runtime.getField_f(offerPackForName, "profit", 894630852, true)));
				object rewards = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.lang.Runtime.getField(offerPackForName, "rewards", 733865508, true));
				// The window is fixed by the settings: startTime 1000 with duration 3600 gives an
				// offer from 1000 to 4600, whatever time the caller passes.
				double startTime = global::haxe.lang.Runtime.getField_f(globalOfferSettings, "startTime", 99632527, true);
				double endTime = ( global::haxe.lang.Runtime.getField_f(globalOfferSettings, "startTime", 99632527, true) + global::haxe.lang.Runtime.getField_f(globalOfferSettings, "duration", 344854356, true) );
				// The first value is the literal "global", whereas the card-set generator asks
				// OffersModule for an available slot.
				object offer = new global::haxe.lang.DynamicObject(new int[]{255585722, 733865508, 958456280, 1291633954, 1292432058}, new object[]{"global", rewards, typeSlot, offerTier, type}, new int[]{88341268, 99632527, 790726024, 894630852}, new double[]{( (( sessionNumber != null )) ? (global::haxe.lang.Runtime.toInt(sessionNumber)) : (0) ), startTime, endTime, profit});
				// Called once for each pack that passes its restriction, in list order.
				this.offers.setCurrentOffer(offer);
			}
		}
		/// <summary>
		/// Only the restrictions field is written here; any other field goes to the base.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			if ((hash == 1109859047)) {
				this.restrictions = ((RestrictionsModule)(value));
				return value;
			}
			return base.__hx_setField(field, hash, value, handleProperties);
		}
		/// <summary>
		/// Returns the restrictions field, or a closure bound to this instance for getType,
		/// getTypeSlot or createOffer, so that dynamic callers reach the overrides; other names
		/// fall through to the base.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1109859047:
				{
					return this.restrictions;
				}
				
				case 529244784:
				{
					return new global::haxe.lang.Closure(this, "getType", 529244784);
				}
				
				case 1595188366:
				{
					return new global::haxe.lang.Closure(this, "getTypeSlot", 1595188366);
				}
				
				case 1454316800:
				{
					return new global::haxe.lang.Closure(this, "createOffer", 1454316800);
				}
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		/// <summary>
		/// Adds restrictions ahead of the base class's field names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("restrictions");
			{
				base.__hx_getFields(baseArr);
				return;
			}
		}
	}
}
