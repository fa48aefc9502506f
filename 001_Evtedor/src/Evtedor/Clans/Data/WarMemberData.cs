/*
 * Gathers what a war member view shows about one player: war damage, defence counts and place,
 * plus the player's battle statistics and lookup tables of player data and carrier health keyed by
 * string ids. The two dictionaries and the statistics object are stored as given, so they stay
 * shared with the caller and later changes there show through.
 */
using System.Collections.Generic;
using Evtedor.Clan;
using Evtedor.Extension;
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using haxe.root;
using Elravan.Common;

namespace Evtedor.Clans.Data
{
    public class WarMemberData
    {
        public WarMemberData(PlayerGameData playerData, ClanWarMember warMember, PlayerBattlesStatistic playerBattlesStatistic, 
            Dictionary<string, PlayerGameData> playersData, Dictionary<string, float> carriersHealth)
        {
            PlayerData = playerData;
            Damage = warMember.warDamage;
            // Null defence counts from the war data become 0.
            SuccessDefenses = warMember.successfullDefenceCount ?? 0;
            FailedDefenses = warMember.winsCount ?? 0;
            PlayerBattlesStatistic = playerBattlesStatistic;
            PlayersData = playersData;
            CarriersHealth = carriersHealth;
        }

        public PlayerGameData PlayerData { get; private set; }
        public int Place { get; set; }
        public int Damage { get; private set; }
        public int SuccessDefenses { get; private set; }
        public int FailedDefenses { get; private set; }

        public readonly PlayerBattlesStatistic PlayerBattlesStatistic;
        public readonly Dictionary<string, PlayerGameData> PlayersData;
        public readonly Dictionary<string, float> CarriersHealth;
       
        public override string ToString()
        {
            return string.Format("\t{0}\n\t{1}\n\tExp:{2}\n\tDamage: {3}\n\tSuccessDefenses: {4}\n\tFailedDefenses: {5}",
                                    PlayerData.Name, PlayerData.PictureUrl, PlayerData.Experience, Damage, SuccessDefenses, FailedDefenses);
        }
    }
}
