/*
 * Holds one player's profile and ranking values, filled either from a server player info result or
 * from local player and clan data. Setting Experience or ClanDonateExperience also derives Level
 * and ClanDonateLevel through two static converters that SetupLevelConverter installs once for all
 * instances. CompareTo orders players by rating, then experience, then name.
 */
using System;
using Evtedor.Server;
using Elravan.Social;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.clanData;

namespace Evtedor.Social
{
    public class PlayerGameData : IComparable<PlayerGameData>
    {
        public PlayerGameData() {}

        /// <summary>
        /// Copies every field from the server result; Experience and ClanDonateExperience go
        /// through their setters, so the levels are derived here too.
        /// </summary>
        public PlayerGameData(string userId, PlayerInfoResult res)
        {
            UserId = userId;
            Experience = res.Experience;
            MapId = res.MapId;
            Name = res.Name;
            Rating = res.Rating;
            ClanDonateExperience = res.ClanDonateExp;
            League = res.League;
            PlayerClanName = res.ClanName;
            PlayerClanLogo = res.ClanLogo;


            // A picture URL is built only when the links contain an "FB" entry, whose value
            // becomes the Graph user id; otherwise PictureUrl stays null.
            if (res.Links != null && res.Links.ContainsKey("FB"))
            {
                PictureUrl = string.Format("https://graph.facebook.com/{0}/picture?width=64&height=64", res.Links["FB"]);
            }
        }

        /// <summary>
        /// Fills from local data with the platform fixed to Facebook; an empty player name falls
        /// back to the social name, and missing nullable values become 0.
        /// </summary>
        public virtual void Init(PlayerData playerData, ClanData clanData = null)
        {
            Platform = SocialPlatform.Facebook;
            PictureUrl = SocialManager.Instance.GetUserPicture(Platform);
            Name = string.IsNullOrEmpty(playerData.player.name) ? SocialManager.Instance.GetUserName(Platform) : playerData.player.name;
            UserId = playerData.userId;
            MapId = playerData.primaryMap;
            Rating = playerData.player.rating.GetValueOrDefault(0);
            Experience = playerData.player.exp.GetValueOrDefault(0);
            ClanDonateExperience = playerData.player.clanDonateExp.GetValueOrDefault(0);
            // With no tournament the league is 0.
            League = playerData.tournament != null ? playerData.tournament.league : 0;

            PlayerClanName = null;
            if (clanData != null)
            {
                PlayerClanName = clanData.name;
                PlayerClanLogo = clanData.logo;
            }
        }

        /// <summary>
        /// Must run before any Experience or ClanDonateExperience is set: the setters skip level
        /// derivation while a converter is null, and Level stays at its old value (0 on a new
        /// instance) until the experience is set again.
        /// </summary>
        public static void SetupLevelConverter(Func<int, int> expToLevelConverter, Func<int, int> clanDonateExpToLevelConverter)
        {
            _expToLevelConverter = expToLevelConverter;
            _clanDonateExpToLevelConverter = clanDonateExpToLevelConverter;
        }


        public string UserId { get; set; }
        public SocialPlatform Platform { get; set; }
        public string PictureUrl { get; set; }
        public string MapId { get; set; }
        public string Name { get; set; }
        public string PlayerClanName { get; set; }
        public int PlayerClanLogo { get; set; }

        public int Rating { get; set; }

        private static Func<int, int> _expToLevelConverter;
        private static Func<int, int> _clanDonateExpToLevelConverter;

        private int _exp = 0;
        public int Experience 
        { 
            get
            {
                return _exp;
            }
            set
            {
                _exp = value;
                if (_expToLevelConverter != null)
                {
                    Level = _expToLevelConverter(_exp);
                }
            }
        }
        public int Level { get; private set; }


        private int _clanDonateExp = 0;
        public int ClanDonateExperience 
        {
            get
            {
                return _clanDonateExp;
            }
            set
            {
                _clanDonateExp = value;
                if (_clanDonateExpToLevelConverter != null)
                {
                    ClanDonateLevel = _clanDonateExpToLevelConverter(_clanDonateExp);
                }
            }
        }
        public int ClanDonateLevel { get; private set; }

        public int TopPlacementChange { get; set; }
        public bool NewInTop { get; set; }

        public int League { get; set; }

        /// <summary>
        /// Ascending by Rating, then Experience, then Name in reverse ordinal order. Example: equal
        /// rating and experience, names "Ann" and "Bob": string.Compare is negative, the negation
        /// makes it positive, so Ann sorts after Bob.
        /// </summary>
        public virtual int CompareTo(PlayerGameData other)
        {
            int compare = Rating.CompareTo(other.Rating);
            if (compare != 0)
            {
                return compare;
            }

            compare = Experience.CompareTo(other.Experience);
            if (compare != 0)
            {
                return compare;
            }

            return -string.Compare(Name, other.Name, StringComparison.Ordinal);
        }
    }
}
