/*
 * Builds the Scientific Revenue session configuration from the player model and the shared logic.
 * It sets no tags, the current amounts of the tracked resources, a new-user flag, the UI locale
 * and the lifetime real-money spend. The builder is serialised before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.SharedLogic;

namespace Evtedor.Services.ModelServices.ScientificRevenue
{
    public class ScientificRevenueConfigurator
    {
        public const string DefaultLocale = "en-US";
        /// <summary>
        /// These resource ids are sent as key values; they must stay distinct, because ToDictionary
        /// throws on duplicate keys.
        /// </summary>
        public static readonly List<string> TrackingResources = new List<string>
            {
                "bucks",
                "wood",
                "stone",
                "product",
                "iron",
                "force",
                "loyality",
            };

        public ScientificRevenueConfigurator()
        {
        }

        public ScientificRevenuePlugin.SRSessionConfigurationBuilder GetConfig(IDataCenter datacenter, ISharedLogic sl)
        {
            var configBuilder = new ScientificRevenuePlugin.SRSessionConfigurationBuilder();
            configBuilder
                .withTags(GetTags())
                .withKeyValues(GetValues(datacenter.PlayerModel))
                .withNewUserFlag(IsNewUser(datacenter.PlayerModel))
                .withUILocale(GetLocale())
                .withRMTLifetimeValue(GetRmtLiftetimeValue(sl));
            configBuilder.serialise();

            return configBuilder;
        }

        public string DefaultPath
        {
            get { return "sr_default.json"; }
        }

        private string[] GetTags()
        {
            return new string[0];
        }

        private Dictionary<string, string> GetValues(PlayerModel playerModel)
        {
            // Each id becomes a key with its first letter capitalised and the amount as a plain
            // integer; for example, wood at 120 gives "Wood" = "120".
            return TrackingResources.ToDictionary(r => r.UpperCaseFirstLetter(), r => playerModel.GetResource(r).ToString("D"));
        }

        private bool IsNewUser(PlayerModel playerModel)
        {
            // Players below level 7 count as new; level 7 and above do not.
            return playerModel.Level < 7;
        }

        private string GetLocale()
        {
            return Elravan.Locale.Locale.Current.SrLocale ?? DefaultLocale;
        }

        private float GetRmtLiftetimeValue(ISharedLogic logic)
        {
            var val = logic.Data.self.moneySpentIapPurchased;
            // A missing spend value is sent as 0.
            return val.HasValue ? val.Value : 0;
        }
    }
}
