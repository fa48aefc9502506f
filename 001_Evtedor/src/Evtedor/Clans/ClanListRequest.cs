/*
 * Requests a list of clans, optionally narrowed by name, open state, level, rating and region, and
 * turns the raw JSON array reply into ClanDataBase objects. Each filter given to the constructor
 * is packed into one compact JSON object that is sent as a single "filters" variable. Constructor
 * arguments left null are not sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JsonFx.Json;
using Elravan.Network;
using Elravan.Server;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans
{
    class ClanListRequest : HttpRequest
    {
        List<ClanDataBase> _entries;
        private readonly string _name;
        private readonly bool? _open;
        private readonly int? _level;
        private readonly int? _rating;
        private readonly string _region;

        public ClanListRequest(string name = null, bool? open = null, int? level = null, int? rating = null, string region = null)
            : base(UrlType.ClanList, "Clan List Request")
        {
            _name = name;
            _open = open;
            _level = level;
            _rating = rating;
            _region = region;
        }

        public List<ClanDataBase> Entries
        {
            get
            {
                // The reply is parsed once, on first access. It is cast to a Haxe array, and each
                // element is wrapped in its own ClanDataBase in reply order. The resulting list is
                // then cached.
                if (_entries == null)
                {
                    var jsListStructure = (haxe.root.Array)haxe.Json.parse(_request.RawData);
                    _entries = new List<ClanDataBase>(jsListStructure.length);
                    for (var i = 0; i < jsListStructure.length; ++i)
                    {
                        _entries.Add(new ClanDataBase(jsListStructure[i]));
                    }
                }

                return _entries;
            }
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            var filters = new Dictionary<string, object>();

            // Strings are sent only when they are non-empty, so an empty name or region is treated
            // like null.
            if (!string.IsNullOrEmpty(_name))
            {
                filters.Add("name", _name);
            }

            if (_open != null)
            {
                filters.Add("open", _open.Value);
            }

            if (_level != null)
            {
                filters.Add("level", _level);
            }

            if (_rating != null)
            {
                filters.Add("rating", _rating);
            }

            if (!string.IsNullOrEmpty(_region))
            {
                filters.Add("region", _region);
            }

            // When there are no filters at all, the method returns null instead of a field list.
            if (filters.Count == 0)
            {
                return null;
            }

            // For example, name "Wolf" and level 3 produce a filters value such as
            // {"name":"Wolf","level":3}, written without whitespace because PrettyPrint is off.
            var jsonStringBuilder = new StringBuilder();
            var jsonWriter = new JsonWriter(jsonStringBuilder, new JsonWriterSettings() {PrettyPrint = false});
            jsonWriter.Write(filters);

            return new List<IHttpField>
            {
                new HttpVariable("filters", jsonStringBuilder.ToString()),
            };
        }
    }
}
