/*
 * Represents one member in the clan list with rank, place, chest points and opt-outs for wars and
 * headhunting. The war opt-out has four states: Skip and Participate are settled choices, while
 * SkipNext and ParticipateNext are chosen when the clan is in a war.
 */
using System;
using Elravan.Server;
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using haxe.root;
using Elravan.Common;
using Evtedor.Clan;

namespace Evtedor.Clans.Data
{
    public class ClanMemberData : IComparable<ClanMemberData>
    {
        public enum SkipWarsState
        {
            Skip,
            SkipNext,
            Participate,
            ParticipateNext
        }

        public ClanMemberData(PlayerGameData playerData, ClanMemberRole role, string skipClanWars = null, bool skipHeadhunting = false)
        {
            SkipClanWarsState = ParseSkipWarsState(skipClanWars);
            SkipHeadhunting = skipHeadhunting;
            PlayerData = playerData;
            Role = role;
        }

        public PlayerGameData PlayerData { get; private set; }
        public int Place { get; set; }
        public ClanMemberRole Role { get; private set; }
        public int ClanChestPoints { get; set; }
        public SkipWarsState SkipClanWarsState { get; private set; }
        public bool SkipHeadhunting { get; private set; }

        /// <summary>
        /// Names must match with case; null or empty defaults to Participate, and a non-empty
        /// string naming no state throws.
        /// </summary>
        public static SkipWarsState ParseSkipWarsState(string skipWarsState)
        {
            if (!string.IsNullOrEmpty(skipWarsState))
            {
                return (SkipWarsState)Enum.Parse(typeof(SkipWarsState), skipWarsState);
            }
            return SkipWarsState.Participate;
        }

        /// <summary>
        /// With no war, the answer is simply Skip or Participate. During a war, turning skipping on
        /// gives SkipNext unless the member is at ParticipateNext, which goes back to Skip; turning
        /// it off gives ParticipateNext unless the member is at SkipNext, which goes back to
        /// Participate. Example: in a war, Participate with value true gives SkipNext, and then
        /// value false gives Participate.
        /// </summary>
        public static SkipWarsState GetNextSkipWarsState(ClanData clan,
            TimeProvider timeProvider, string memberId, bool value)
        {
            string skipWarsState = clan.members[memberId].skipWarsState;

            bool isInWar = false;
            if (clan.war != null)
            {
                isInWar = true;
            }

            if (value)
            {
                if (isInWar && ParseSkipWarsState(skipWarsState) != SkipWarsState.ParticipateNext)
                {
                    return SkipWarsState.SkipNext;
                }
                return SkipWarsState.Skip;
            }

            if (isInWar && ParseSkipWarsState(skipWarsState) != SkipWarsState.SkipNext)
            {
                return SkipWarsState.ParticipateNext;
            }
            return SkipWarsState.Participate;
        }

        /// <summary>
        /// Rank decides first, with higher rank greater; equal ranks fall back to rating,
        /// ascending.
        /// </summary>
        public int CompareTo(ClanMemberData other)
        {
            var res = Role.CompareTo(other.Role);
            if (res != 0)
            {
                return res;
            }
            return PlayerData.Rating.CompareTo(other.PlayerData.Rating);
        }

        public override string ToString()
        {
            return string.Format("\t{0}\n\t{1}\n\tExp:{2}\n\tRating: {3}\n\tRole: {4}", PlayerData.Name, PlayerData.PictureUrl, PlayerData.Experience, PlayerData.Rating, Role);
        }
    }
}
