/*
 * JSON model for a player's public info as read by JsonFx; it adds rating, map id, league and clan
 * fields to PlayerInfoBase, and each property maps to its named JSON key.
 */
using JsonFx.Json;

namespace Evtedor.Server
{
    public class PlayerInfoResult :  PlayerInfoBase
    {
		[JsonName("rating")]
		public int Rating { get; set; }
        
        [JsonName("mapId")]
		public string MapId { get; set; }
        
        [JsonName("league")]
		public int League { get; set; }
        
        [JsonName("clanDonateExp")]
	    public int ClanDonateExp { get; set; }
        
        [JsonName("clanName")]
	    public string ClanName { get; set; }
        
        [JsonName("clanLogo")]
        public int ClanLogo { get; set; }
    }
}
