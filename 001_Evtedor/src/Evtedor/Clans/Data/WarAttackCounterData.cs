/*
 * Holds one member's row for a war attack counter: player, place, war damage and one success or
 * fail mark per attack.
 */
using System.Collections.Generic;
using Evtedor.Gui.Data;
using Evtedor.Clan;
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using System.Linq;
using haxe.root;

namespace Evtedor.Clans.Data
{
    public class WarAttackCounterData
    {
        public WarAttackCounterData(PlayerGameData playerData, ClanWarMember warMember, List<PlayerBattleInfo> attacksInfo)
        {
            PlayerData = playerData;
            Damage = warMember.warDamage;

            // Without attack records Deploys stays null, so readers must handle null as well as an
            // empty list; otherwise the marks keep the order of attacksInfo.
            if (attacksInfo == null)
                return;
            Deploys = attacksInfo.Select(i => i.Success ? ClanDeployState.Success : ClanDeployState.Fail).ToList();
        }

        public PlayerGameData PlayerData { get; private set; }
        public int Place { get; set; }
        public int Damage { get; private set; }
        public List<ClanDeployState> Deploys { get; private set; }

        public override string ToString()
        {
            return string.Format("\t{0}\n\t{1}\n\tExp:{2}\n\tDamage: {3}\n\t",
                                    PlayerData.Name, PlayerData.PictureUrl, PlayerData.Experience, Damage);
        }
    }
}
