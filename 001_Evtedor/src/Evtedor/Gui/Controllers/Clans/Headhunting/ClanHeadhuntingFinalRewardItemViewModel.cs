/*
 * Supplies one final-reward entry: its reward definition, the clan resource it grants, the text of
 * the places that earn it, and flags derived from the headhunting model's final result. Initialize
 * looks up the reward by id and builds the places text from the rewards concordance table. Each
 * flag compares the statue of the final result's reward with this entry's statue, so only a
 * matching entry reports true once a result exists. Model events raise change notifications for
 * the flags; they are subscribed in OnContainerSet and removed in OnDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Models;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
    public class ClanHeadhuntingFinalRewardItemViewModel : ViewModelBase
    {
        private HeadhuntingRewardDef _rewardDef;

        public ClanHeadhuntingFinalRewardItemViewModel(IViewModelFactory factory) : base(factory) { }

        private HeadhuntingModel Model { get { return this.Use<IDataCenter>().HeadhuntingModel; } }

        public string StatueId { get { return _rewardDef.statue; } }
        public string StatueIcon { get { return this.Use<SharedLogic.ISharedLogic>().Defs.mapItems[_rewardDef.statue].icon; } }
        public string ClanRewardType { get { return _rewardDef.clanResource.type; } }
        public int ClanRewardAmount { get { return _rewardDef.clanResource.amount; } }
        public string PlacesText { get; private set; }

        public bool IsRewardReady
        {
            get
            {
                if (!Model.IsRewardReady())
                {
                    return false;
                }

                return Model.FinalResult.reward.statue == _rewardDef.statue;
            }
        }

        public bool IsClanRewardCollected
        {
            get
            {
                // The clan reward counts as collected when the final reward is available and its
                // statue is this entry's statue.
                if (!Model.IsFinalRewardAvailable())
                {
                    return false;
                }

                return Model.FinalResult.reward.statue == _rewardDef.statue;
            }
        }

        /// <summary>
        /// Before any final result every entry is active; afterwards only the matching entry is
        /// active, and only while the final reward is available.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (!Model.IsFinalResultAvailable())
                {
                    return true;
                }

                return Model.IsFinalRewardAvailable() && Model.FinalResult.reward.statue == _rewardDef.statue;
            }
        }

        public bool IsStatueCollected
        {
            get
            {
                if (!Model.IsFinalRewardCollected())
                {
                    return false;
                }

                return Model.FinalResult.reward.statue == _rewardDef.statue;
            }
        }

        public bool IsLowPoints { get { return Model.IsUserLowPoints(); } }

        private bool TryInitializeRewardDef(string rewardId)
        {
            return this.Use<SharedLogic.ISharedLogic>().Defs.clanHeadhunting.rewards.TryGetValue(rewardId, out _rewardDef);
        }

        /// <summary>
        /// Index i of the concordance table names the reward for place i + 1, so the list holds
        /// 1-based places. An id that appears nowhere yields an empty places text and false.
        /// </summary>
        private bool TryInitializePositions(string rewardId)
        {
            var positions = new List<int>();

            var clanHeadhuntingRewardsConcordance = this.Use<SharedLogic.ISharedLogic>().Defs.clanHeadhunting.rewardsConcordance;
            for (int i = 0; i < clanHeadhuntingRewardsConcordance.Length; ++i)
            {
                if (clanHeadhuntingRewardsConcordance[i] != rewardId)
                {
                    continue;
                }
                positions.Add(i + 1);
            }

            PlacesText = GetPlacesText(positions);
            return positions.Count > 0;
        }

        /// <summary>
        /// Merges runs of consecutive places. For 1, 2, 3, 5 the range grows to 1-3; the jump from
        /// 3 to 5 flushes "1-3" and starts again at 5, and the end flushes "5", giving "1-3, 5".
        /// Expects ascending input, as TryInitializePositions produces.
        /// </summary>
        private string GetPlacesText(IEnumerable<int> positions)
        {
            var range = new Range();
            var builder = new List<string>();

            foreach (var position in positions)
            {
                if (range.A == null)
                {
                    range.A = position;
                }

                // On the first place B is null and defaults to the place itself, giving a gap of
                // 0, so nothing is flushed.
                if (position - range.B.GetValueOrDefault(position) > 1)
                {
                    builder.Add(range.ToString());

                    range.A = position;
                }

                range.B = position;
            }

            if (range.HasValue)
            {
                builder.Add(range.ToString());
            }

            return string.Join(", ", builder.ToArray());
        }

        private void OnResultChanged(ClanHeadhuntingResult clanHeadhuntingResult)
        {
            PropertyChanged(() => IsClanRewardCollected);
            PropertyChanged(() => IsStatueCollected);
            PropertyChanged(() => IsRewardReady);
            PropertyChanged(() => IsActive);
        }

        private void OnRewardExpired()
        {
            PropertyChanged(() => IsRewardReady);
        }

        private void OnFinalRewardCollectedChanged()
        {
            PropertyChanged(() => IsStatueCollected);
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            Model.ResultChanged -= OnResultChanged;
            Model.RewardExpired -= OnRewardExpired;
            Model.FinalRewardCollectedChanged -= OnFinalRewardCollectedChanged;
        }

        /// <summary>
        /// Model needs the container, so the model events are subscribed here rather than in the
        /// constructor.
        /// </summary>
        public override void OnContainerSet()
        {
            base.OnContainerSet();
            Model.ResultChanged += OnResultChanged;
            Model.RewardExpired += OnRewardExpired;
            Model.FinalRewardCollectedChanged += OnFinalRewardCollectedChanged;
        }

        /// <summary>
        /// A failed reward lookup is only logged; the positions step still runs.
        /// </summary>
        public void Initialize(string rewardId)
        {
            if (!TryInitializeRewardDef(rewardId))
            {
                Tracer.LogError("Headhunting reward id is undefined!");
            }

            if (!TryInitializePositions(rewardId))
            {
                Tracer.LogError("Headhunting reward positions is undefined!");
            }
        }

        private class Range
        {
            public int? A { get; set; }
            public int? B { get; set; }
            public bool HasValue { get { return A.HasValue && B.HasValue; } }

            public void Clear()
            {
                B = A = null;
            }

            public override string ToString()
            {
                var a = A.GetValueOrDefault();
                var b = B.GetValueOrDefault();
                if (a == b)
                {
                    return a.ToString();
                }

                // Two adjacent places print as a pair, so 4 to 5 gives "4, 5" while 4 to 6 gives
                // "4-6"; a single place prints once.
                var rangeValuesDelimiter = b - a > 1 ? "-" : ", ";
                return string.Format("{0}{2}{1}", a, b, rangeValuesDelimiter);
            }
        }
    }
}
