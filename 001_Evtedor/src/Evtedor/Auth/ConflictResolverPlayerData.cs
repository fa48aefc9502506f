/*
 * Holds one account's platform, auth data and fetched private info for display in a link conflict
 * dialog.
 */
using Elravan.Auth;
using Elravan.Social;
using Evtedor.Server;

namespace Evtedor.Auth
{
    public class ConflictResolverPlayerData
    {
        public SocialPlatform Platform { get; set; }
        public AuthData AuthData { get; set; }
        public PrivateInfoResult InfoData { get; set; }
    }
}
