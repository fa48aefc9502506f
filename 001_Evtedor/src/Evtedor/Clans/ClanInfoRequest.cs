/*
 * Requests one clan's info by id and turns the raw response into a ClanDataBase through the Haxe
 * JSON parser.
 */
using System.Collections.Generic;
using haxe.io;
using Elravan.Network;
using Elravan.Server;
using lanvetor.evtedor.clanData;

namespace Evtedor.Clans
{
    public class ClanInfoRequest : HttpRequest
    {
        private readonly string _clanId;
        private ClanDataBase _clanInfo;

        public ClanInfoRequest(string clanId) : base(UrlType.Info, "Clan Info Request")
        {
            _clanId = clanId;
        }

        public ClanDataBase Info
        {
            get
            {
                // The response is parsed on first access and cached, so later reads return the
                // same object without parsing RawData again.
                if (_clanInfo == null)
                {
                    _clanInfo = new ClanDataBase(haxe.Json.parse(_request.RawData));
                }

                return _clanInfo;
            }
        }

        protected override List<IHttpField> GenerateRequestFields()
        {
            return new List<IHttpField>
            {
                new HttpVariable("clanId", _clanId),
            };
        }
    }
}
