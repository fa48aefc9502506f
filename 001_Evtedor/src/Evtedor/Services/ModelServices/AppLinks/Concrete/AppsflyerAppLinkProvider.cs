/*
 * Turns AppsFlyer attribution data into a deep link string for AppLinkService. The data is JSON. A
 * "link" entry is used as it is. Otherwise, data that has "dlcampaign" is rebuilt as a query
 * string from all its entries, and anything else is passed on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Services.ModelServices.AppLinks.Concrete
{
    public class AppsflyerAppLinkProvider : IAppLinkProvider
    {
        private const string _campaignKey = "dlcampaign";

        /// <summary>
        /// The event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event Action<string> GotAppLink = _ => { };

        public void Init()
        {
            string str = AppsFlyerTrackerCallbacks.AttributionData;
            if( string.IsNullOrEmpty( str ) )
                return;

            Tracer.Log("AttributionData " + AppsFlyerTrackerCallbacks.AttributionData, TagType.Debug);
            var attributionData = JsonFx.Json.JsonReader.Deserialize<Dictionary<string, object>>(str);
            if (attributionData != null)
            {
                if (attributionData.ContainsKey("link"))
                {
                    str = attributionData["link"].ToString();
                }
                else if (attributionData.ContainsKey(_campaignKey))
                {
                    // For example, {"dlcampaign":"a","publisher":"b"} becomes
                    // "?dlcampaign=a&publisher=b&".
                    var sb = new StringBuilder("?");
                    foreach (var p in attributionData)
                    {
                        sb.AppendFormat("{0}={1}&", p.Key, p.Value);
                    }
                    str = sb.ToString();
                }
            }
            GotAppLink(str);
        }

        public void Dispose()
        {
            
        }
    }
}
