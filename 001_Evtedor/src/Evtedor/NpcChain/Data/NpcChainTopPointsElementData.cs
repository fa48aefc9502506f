using Evtedor.Server;

namespace Evtedor.NpcChain.Data
{
    /// <summary>
    /// One row of the NPC chain points top: the server's entry, its place (from 1), the number of
    /// stages in the chain, and whether it is the player's own row.
    /// </summary>
    public class NpcChainTopPointsElementData
    {
        public NpcChainTopEntry TopEntry;
        public int Place;
        public int MaxProgress;
        public bool IsPlayer;
    }
}
