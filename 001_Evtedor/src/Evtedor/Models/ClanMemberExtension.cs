using System.Linq;
using lanvetor.evtedor.clanData;

namespace Evtedor.Models
{
    public static class ClanMemberExtension
    {
        /// <summary>
        /// The clan war attack materials the member holds: its clan hero boost consumables, each of
        /// which buys one more attack.
        /// </summary>
        public static int GetAttackMaterials(this ClanMember member)
        {
            return member.clanHeroBoostConsumables != null ? member.clanHeroBoostConsumables.Values.Sum() : 0;
        }
    }
}
