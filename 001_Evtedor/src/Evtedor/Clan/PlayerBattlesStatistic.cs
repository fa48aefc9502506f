/*
 * Groups one player's battle records into attack and defence lists; both start empty and non-null,
 * and callers add entries to them directly.
 */
using System.Collections.Generic;

namespace Evtedor.Clan
{
    public class PlayerBattlesStatistic
    {
        public PlayerBattlesStatistic()
        {
            PlayerAttacks = new List<PlayerBattleInfo>();
            PlayerDefends = new List<PlayerBattleInfo>();
        }
        
        public List<PlayerBattleInfo> PlayerAttacks { get; private set; }
        public List<PlayerBattleInfo> PlayerDefends { get; private set; }
    }
}
