/*
 * Collects deep links from registered providers and applies those that carry a "dlcampaign"
 * parameter as campaigns, through the shared logic commands. Each provider is made once per type,
 * hooked to HandleLink and then initialised; it may report links at once or later. Every link is
 * kept in a static list shared by all instances, so HandleStoredLinks can replay them. A campaign
 * that the logic accepts is reported to the statistics system and to AppsFlyer.
 */
using System;
using System.Collections.Generic;
using Elravan.Log;
using Elravan.Native.DeviceInfo;
using Evtedor.Services.ModelServices.AppLinks.Concrete;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Services.ModelServices.AppLinks
{
    class AppLinkService : IAppLinkService
    {
        private ISharedLogic _logic;
        private IDeviceInfoProvider _deviceInfo;
        /// <summary>
        /// Holds one provider per concrete type; Dispose disposes them together.
        /// </summary>
        private readonly Dictionary<Type, IAppLinkProvider> _providers = new Dictionary<Type, IAppLinkProvider>();

        public AppLinkService(ISharedLogic logic)
        {
            _logic = logic;
        }

        public void RegisterLinkProvider<T>(Func<T> factory) where T : IAppLinkProvider
        {
            var type = typeof (T);
            // A second registration of the same type only logs a warning, and the factory is not
            // called.
            if (_providers.ContainsKey(type))
            {
                Tracer.LogWarning("An Attempt to register AppLinkProvider that has been already registered. Type: " + type, TagType.FTUE);
                return;
            }

            var provider = factory();
            // The handler is attached before Init because some providers, such as the intent and
            // test ones, report their link synchronously inside Init.
            provider.GotAppLink += HandleLink;
            _providers.Add(type, provider);
            provider.Init();
        }

        public void HandleStoredLinks()
        {
            // Each stored link is already in _links, so HandleLink adds nothing while the list is
            // being walked.
            foreach (var link in _links)
            {
                HandleLink(link);
            }
        }

        private void HandleLink(string link)
        {
            if (string.IsNullOrEmpty(link))
            {
                return;
            }

            // A duplicate link is stored once but is still processed each time it arrives.
            if (!_links.Contains(link))
            {
                _links.Add(link);
            }

            Tracer.Log("Handle deep link: " + link, TagType.Debug);
            // The whole link is lowercased before parsing, so keys and values such as the campaign
            // name reach the logic in lower case.
            var parameters = ConvertUrlToParameters(link);
            if (parameters != null && parameters.ContainsKey("dlcampaign"))
            {
                // Optional parameters absent from the link are passed as null.
                ApplyDeepLinkCampaign(link, parameters["dlcampaign"],
                                      parameters.ContainsKey("deviceid") ? parameters["deviceid"] : null,
                                      parameters.ContainsKey("campaignid") ? parameters["campaignid"] : null,
                                      parameters.ContainsKey("creative") ? parameters["creative"] : null,
                                      parameters.ContainsKey("publisher") ? parameters["publisher"] : null);
            }
            else
            {
                Tracer.LogWarning("Icorrect deeplink!! " + link, TagType.FTUE);
            }
        }

        public void Dispose()
        {
            foreach (var provider in _providers)
            {
                provider.Value.Dispose();
            }
        }

        private Dictionary<string, string> ConvertUrlToParameters(string url)
        {
            try
            {
                // A parse failure is logged and gives null, which HandleLink treats as an
                // incorrect link.
                return Utils.Utils.ParseURI(url.ToLower());
            }
            catch (Exception e)
            {
                Tracer.LogError("Unexpected exception during deepLink ConvertUrlToParameters()" + e, TagType.FTUE);
            }

            return null;
        }

        private void ApplyDeepLinkCampaign(string attributionData, string campaign, string deviceId,string campaignId,string creative,string publisher)
        {
            try
            {
                // The catch only covers exceptions thrown while issuing the command; the outcome
                // arrives through the callback.
                _logic.Commands.ApplyDeepLinkCampaign(campaign,
                                         (r) => OnDeepLinkCampaignApplied(r, attributionData, campaign,
                                                                          deviceId, campaignId, creative,
                                                                          publisher));
            }
            catch (Exception ex)
            {
                Tracer.LogError("Error while applying deep link! Link: " + attributionData + Environment.NewLine + ex, TagType.FTUE);
            }
        }

        void OnDeepLinkCampaignApplied(bool result, string attributionData, string campaign, string deviceId, string campaignId, string creative,
            string publisher)
        {
            if (!result)
            {
                string log = "Can't apply link: " + attributionData;
                Tracer.LogWarning(log, TagType.FTUE);

            }
            else
            {
                GetDeepLinkCampaignEvent evt = StatisticSystem.CreateEvent<GetDeepLinkCampaignEvent>(false);
                evt.DPUrl = attributionData;
                evt.DPCampaign = campaign;
                evt.DeviceId = deviceId;
                evt.RemergeCampaign = campaignId;
                evt.RemergeCreative = creative;
                evt.RemergePublisher = publisher;
                StatisticSystem.SendEvent(evt, null);

                // Null values become empty strings for the AppsFlyer event; for example, a link
                // without a publisher sends publisher as "".
                var eventValues = new Dictionary<string,string>();
                eventValues.Add("af_deep_link", attributionData??string.Empty);
                eventValues.Add("campaign",     campaign??string.Empty);
                eventValues.Add("deviceId",     deviceId??string.Empty);
                eventValues.Add("campaignId",   campaignId??string.Empty);
                eventValues.Add("creative",     creative??string.Empty);
                eventValues.Add("publisher",    publisher??string.Empty);
                StatisticSystem.SendAppsFlyerEvent("af_re_engage", eventValues);
            }
        }

        /// <summary>
        /// The list is static, so links outlive any one service instance, and nothing here removes
        /// them.
        /// </summary>
        static readonly List<string> _links = new List<string>();
    }
}
