/*
 * Holds a clan's war win and loss counts as two plain fields.
 */
namespace Evtedor.Clan
{
    public class ClanWarBattlesStatisticData
    {
        public int WinsCount;
        public int LooseCount;
    }
}
