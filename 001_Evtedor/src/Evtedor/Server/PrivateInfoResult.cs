/*
 * Player info model with one extra "real" integer read from JSON.
 */
using JsonFx.Json;

namespace Evtedor.Server
{
    public class PrivateInfoResult : PlayerInfoResult
    {		
		[JsonName("real")]
		public int Real { get; set; }
    }
}
