/*
 * Fetches the clans top list over HTTP and turns the JSON reply into entry objects. A region field
 * is sent only when a non-empty region was given; otherwise the base request fields are used.
 */
using Elravan.Network;
using Elravan.Server;
using System.Collections.Generic;
using haxe.root;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans
{
    class ClansTopRequest : HttpRequest
    {
        private List<ClanDataTopEntry> _entries;
        private readonly string _region;

        public ClansTopRequest(string region = null) : base(UrlType.GET_CLANS_TOP, "Clans Top Request")
        {
            _region = region;
        }

        /// <summary>
        /// Parses the raw reply on first access and caches the list, so later reads return the same
        /// objects without parsing again; each array element becomes one ClanDataTopEntry, in reply
        /// order.
        /// </summary>
        public List<ClanDataTopEntry> Entries
        {
            get
            {
                if (_entries == null)
                {
                    var list = (Array)haxe.Json.parse(_request.RawData);
                    _entries = new List<ClanDataTopEntry>(list.length);
                    for (int i = 0; i < list.length; i++)
                    {
                        _entries.Add(new ClanDataTopEntry(list[i]));
                    }
                }
                return _entries;
            }
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            if (!string.IsNullOrEmpty(_region))
                return new List<IHttpField> {new HttpVariable("region", _region)};

            return base.GenerateRequestFields();
        }
    }
}
