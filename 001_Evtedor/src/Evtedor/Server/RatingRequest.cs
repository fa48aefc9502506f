/*
 * Requests the rating list, optionally filtered by region, and turns the raw response into
 * PlayerGameData entries. The loader made by the base class is kept so that RatingList can parse
 * its raw data lazily and cache the result.
 */
using System;
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;
using Evtedor.Social;

namespace Evtedor.Server
{
    public class RatingRequest : HttpRequest
    {
        private readonly string _region;
        private List<PlayerGameData> _rating;
        private RequestLoader _loader;

        public RatingRequest(string region = null)
            : base(UrlType.Rating, "Rating request")
        {
            _region = region;
        }

        public List<PlayerGameData> RatingList
        {
            get
            {
                // The list is cached after the first parse; while it is still null, the next read
                // tries again.
                if (_rating != null)
                {
                    return _rating;
                }

                try
                {
                    var data = JsonFx.Json.JsonReader.Deserialize<PlayerInfoResult[]>(_loader.RawData);
                    _rating = new List<PlayerGameData>();
                    foreach (var info in data)
                    {
                        _rating.Add(new PlayerGameData(String.Empty, info));
                    }
                }
                catch (Exception)
                {
                    // On a parse failure Error is raised, and the list built so far is returned;
                    // it is null if deserialization itself failed.
                    if (Error != null)
                    {
                        Error(this);
                    }
                }
                return _rating;
            }
        }
        
        protected override RequestLoader CreateLoader()
        {
            _loader = base.CreateLoader();
            return _loader;
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            var result = new List<IHttpField>();
            // The region field is sent only when a region was given.
            if (_region != null)
            {
                result.Add(new HttpVariable("region", _region));
            }
            return result;
        }
    }
}
