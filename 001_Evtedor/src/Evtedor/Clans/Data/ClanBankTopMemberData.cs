/*
 * Supplies the rows of a clan bank top: a shared base tracks a member's clan donation experience
 * and level, and two subclasses rank members by weekly donated experience or by weekly speedup
 * amount. The base turns experience into a level through one static converter shared by every
 * instance, so SetupClanDonateLevelConverter has to be called before members are built or
 * initialized, or no level is computed. Each subclass fills a row's two text fields, names its
 * icon and tooltip keys, and orders members by its own weekly value.
 */
using System;
using Evtedor.Server;
using Elravan.Server;
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Clans.Data
{
    public abstract class ClanBankTopMemberData : PlayerGameData
    {
        /// <summary>
        /// Shared by all instances; while it is null, SetClanDonateExp stores the experience but
        /// leaves _donateLevel as it was, 0 for a new object.
        /// </summary>
        private static Func<int, int> _clanDonateExpToLevelConverter;

        private int _donateExp;
        protected int _donateLevel;

        protected ClanBankTopMemberData(string userId, PlayerInfoResult res) : base(userId, res)
        {
            SetClanDonateExp(res.ClanDonateExp);
        }

        public int Place
        {
            get;
            set;
        }

        private void SetClanDonateExp(int value)
        {
            _donateExp = value;
            if (_clanDonateExpToLevelConverter != null)
                _donateLevel = _clanDonateExpToLevelConverter(_donateExp);
        }

        public static void SetupClanDonateLevelConverter(Func<int, int> converter)
        {
            _clanDonateExpToLevelConverter = converter;
        }

        /// <summary>
        /// Passes null clan data to the base whatever the caller gives, then refreshes the donation
        /// level from the player data and treats a missing value as 0.
        /// </summary>
        public override void Init(PlayerData playerData, ClanData clanData = null)
        {
            base.Init(playerData, null);
            SetClanDonateExp(playerData.player.clanDonateExp ?? 0);
        }

        public abstract void SetValues(Text donateText, Text valueText, out string valueIconKey, out string tooltipMessage);
    }

    public class ClanDonateMemberData : ClanBankTopMemberData
    {
        public ClanDonateMemberData(string userId, int donateExp, PlayerInfoResult res)
            : base(userId, res)
        {
            WeekDonateExp = donateExp;
        }

        public int WeekDonateExp { get; private set; }

        public override void SetValues(Text donateText, Text valueText, out string valueIconKey, out string tooltipMessage)
        {
            // Levels are counted from 0, so level 0 is shown as "1".
            donateText.text = (_donateLevel + 1).ToString();
            valueText.text = Formatter.SplitNumber(WeekDonateExp);
            valueIconKey = "save";
            tooltipMessage = "clan_bank_top_donation_exp_tooltip";
        }

        /// <summary>
        /// Orders by weekly experience, ascending; on a tie, names compare in reverse ordinal
        /// order, so with equal experience "Ann" compares greater than "Bob". Any other type
        /// compares as equal.
        /// </summary>
        public override int CompareTo(PlayerGameData o)
        {
            var data = o as ClanDonateMemberData;
            if (data == null)
                return 0;
            var result = WeekDonateExp.CompareTo(data.WeekDonateExp);
            return result != 0 ? result : -String.Compare(Name, data.Name, StringComparison.Ordinal);
        }
    }

    public class ClanSpeedupMemberData : ClanBankTopMemberData
    {
        public ClanSpeedupMemberData(string userId, long speedupAmount, PlayerInfoResult res)
            : base(userId, res)
        {
            WeekSpeedupAmount = speedupAmount;
        }

        public long WeekSpeedupAmount { get; private set; }

        public override void SetValues(Text donateText, Text valueText, out string valueIconKey, out string tooltipMessage)
        {
            donateText.text = (_donateLevel + 1).ToString();
            valueText.text = Converter.MsToFormatedString(WeekSpeedupAmount, false, false, false);
            valueIconKey = "speedup";
            tooltipMessage = "clan_bank_top_donation_total_speedup_time_tooltip";
        }

        /// <summary>
        /// Same ordering as ClanDonateMemberData, but by weekly speedup amount.
        /// </summary>
        public override int CompareTo(PlayerGameData o)
        {
            var data = o as ClanSpeedupMemberData;
            if (data == null)
                return 0;
            var result = WeekSpeedupAmount.CompareTo(data.WeekSpeedupAmount);
            return result != 0 ? result : -String.Compare(Name, data.Name, StringComparison.Ordinal);
        }
    }
}
