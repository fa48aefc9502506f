/*
 * Fetches clan top lists per region over HTTP and caches each result. Later calls for the same
 * region are answered from memory unless forced. Regions are keyed by name, and a null or empty
 * region maps to the key "none".
 */
using System;
using System.Collections.Generic;
using Elravan.Server;
using Evtedor.Common;
using Evtedor.Clans;
using lanvetor.evtedor.clanData;
using Elravan.Log;

namespace Evtedor.Models
{
    public class ClansTopInfo
    {
        private readonly Dictionary<string, List<ClanDataTopEntry>> _cachedClansDataTopEntries = new Dictionary<string, List<ClanDataTopEntry>>();
        private readonly Dictionary<string, ClansTopRequest> _clansTopRequests = new Dictionary<string, ClansTopRequest>();

        public ClansTopInfo()
        {
         }

        /// <summary>
        /// If force is set or the region has no cached entry, starts a new request. When that
        /// request completes, its entries are stored in the cache and then passed to onDone.
        /// Otherwise onDone runs at once with the cached list. The returned handle wraps onDone in
        /// a CancelableAction.
        /// </summary>
        public ICancelable GetClanDataTopEntries(string region, Action<List<ClanDataTopEntry>> onDone, bool force = false)
        {
            string keyRegion = string.IsNullOrEmpty(region) ? "none" : region;

            CancelableAction<List<ClanDataTopEntry>> res = new CancelableAction<List<ClanDataTopEntry>>(onDone);
            ClansTopRequest req = new ClansTopRequest(region);
 
            if (force || _cachedClansDataTopEntries == null || !_cachedClansDataTopEntries.ContainsKey(keyRegion))
            {
                req.Complete += new Action<HttpRequest>((_) =>
                {
                    List<ClanDataTopEntry> ret = req.Entries;
                    DisposeClansTopRequest(keyRegion);
                    _cachedClansDataTopEntries[keyRegion] = ret;
                    
                    res.Handle(ret);
                });
                req.Start();
            }
            else
            {
                res.Handle(_cachedClansDataTopEntries[keyRegion]);
            }
            return res;

        }

        public void DisposeAllClansTopRequests()
        {
            if (_clansTopRequests != null)
            {
                foreach (string key in _clansTopRequests.Keys)
                {
                    DisposeClansTopRequest(key);
                }
            }
        }

        /// <summary>
        /// Stops the tracked request for a region and removes it. A region with no tracked request
        /// is ignored.
        /// </summary>
        public void DisposeClansTopRequest(string region)
        {
            string keyRegion = string.IsNullOrEmpty(region) ? "none" : region;

            if (_clansTopRequests != null && _clansTopRequests.ContainsKey(keyRegion))
            {
                _clansTopRequests[keyRegion].Stop();
                _clansTopRequests[keyRegion] = null;
                _clansTopRequests.Remove(keyRegion);
            }
        }

    }
}
