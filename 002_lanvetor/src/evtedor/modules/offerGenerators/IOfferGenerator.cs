namespace evtedor.modules.offerGenerators {
	/// <summary>
	/// Makes the offers of one offer type for OffersModule and names the slot they take.
	/// </summary>
	public interface IOfferGenerator : global::haxe.lang.IHxObject {
		void createOffer(object tier, string paymentStatus, double time);
		
		string getTypeSlot();
		
	}
}
