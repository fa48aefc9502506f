// Stand-in for the game server's part in purchases and offers: the server commands (route `execute`)
// `checkPaymentReceipt` and `updateOffers`. A store receipt is good only with the store's signature,
// which this server holds no key to verify: it refuses every receipt (CommonError), so no pending
// payment is made and nothing is credited. The offers a player is shown are made on the server's state
// by the shared logic's offer generators (OffersModule.generators): the global one from the global
// offer settings, each other where its slot is free and a tier is found, as OffersModule makes a new
// hero's offer (tryGenerateNewHeroOffer). The answer holds the changes they made, which the client
// applies to its own state.
using System.Collections.Specialized;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The offer generators updateOffers runs, global first; deep link and clan offers come from their own events.</summary>
		private static readonly string[] OfferTypes = { "global", "starter", "existingHero", "newHero", "army", "defense", "ability", "abilityCards" };

		/// <summary>The answer to a purchase or offer server command, null for another command.</summary>
		private string ShopCommand(User user, NameValueCollection f)
		{
			var context = user.Context;
			switch (f["name"])
			{
				case "checkPaymentReceipt":
					return Error("CommonError", "checkPaymentReceipt: the receipt's signature cannot be verified; nothing is credited");
				case "updateOffers":
					try
					{
						UpdateOffers(context, long.Parse(f["commandTime"] ?? "0"));
					}
					catch (System.Exception e)
					{
						context.transaction.rollback();
						return Error("CommonError", "updateOffers: " + e.Message);
					}
					return "{\"result\":null,\"changes\":[" + haxe.Json.stringify(RawChanges(context.transaction.commit())) + "]}";
			}
			return null;
		}

		private static void UpdateOffers(evtedor.Context context, double time)
		{
			var offers = context.modules.offers;
			var paymentStatus = offers.getUserPaymentStatus(time);
			foreach (var type in OfferTypes)
			{
				if (!offers.isOfferTypeSlotAvailable(type, time))
					continue;
				// The global offer's packs and times come from its settings; it takes no tier.
				var tier = type == "global" ? null : offers.getAvailableTier(paymentStatus, time, new haxe.root.Array(new object[0]), new haxe.root.Array(new object[0]));
				if (type != "global" && tier == null)
					continue;
				((evtedor.modules.offerGenerators.IOfferGenerator) offers.generators.@get(type)).createOffer(tier, paymentStatus, time);
			}
		}
	}
}
