/*
 * Base view model for a pre-battle preview screen. Init stores the enemy's name, level and rating
 * and the reward at stake, then raises change notifications so bound views re-read everything.
 * Rewards and Units are rebuilt on every read by GetRewardViewModels and GetUnits. These call
 * virtual hooks (GetWinRating, GetTotalResources, GetSquads, GetClanChestRewardFromDef,
 * UseDeadHeroes) that derived screens override to supply their own data. The map id and
 * back-button type are static, so every preview view model instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor;
using Evtedor.GlobalMap;
using Evtedor.Models;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public abstract class ScreenPreviewViewModel : ViewModelBase
    {
        /// <summary>
        /// Static and protected: a derived Init writes it and a derived Reinit reads it back, so
        /// the last value written by any preview is the one used.
        /// </summary>
        protected static string _mapId;
        protected static BackButtonType _backButtonType;

        private BattleRewardAtStake _reward;

        public string UnitsTitle
        {
            get { return Locale.TryGet("available_units") + ":"; }
        }

        public int AttackPrice
        {
            get { return DataCenter.PlayerModel.AttackCost; }
        }

        public bool IsInited { get; protected set; }
        public EnemyScoutParams EnemyParams { get; private set; }

        /// <summary>
        /// Sealed, so subclasses can only change it through the protected setter; the constructor
        /// starts it at false.
        /// </summary>
        public override sealed bool CanRefreshBindings { get; protected set; }

        protected ScreenPreviewViewModel(IViewModelFactory factory)
            : base(factory)
        {
            CanRefreshBindings = false;
        }

        public void Init(string enemyName, int? enemyLevel, int? enemyRating, BattleRewardAtStake reward = null)
        {
            // The other notifications follow the assignment of _reward and EnemyParams, since
            // Rewards is computed from _reward on each read.
            IsInited = true;
            PropertyChanged(() => IsInited);

            _reward = reward;
            EnemyParams = new EnemyScoutParams(enemyName, enemyLevel, enemyRating);
            PropertyChanged(() => Rewards);
            PropertyChanged(() => EnemyParams);
            PropertyChanged(() => UnitsTitle);
            PropertyChanged(() => AttackPrice);
            PropertyChanged(() => Units);
        }

        /// <summary>
        /// Each read builds a new list with new child view models through GetRewardViewModels.
        /// </summary>
        public List<RewardAppearanceViewModel> Rewards { get { return GetRewardViewModels(); } }
        
        /// <summary>
        /// Rows are added in a fixed order: resources, win rating, reputation entries, consumables
        /// shown as rows, then clan chest points.
        /// </summary>
        public List<RewardAppearanceViewModel> GetRewardViewModels()
        {
            var viewModels = new List<RewardAppearanceViewModel>();
            var rating = GetWinRating();
            // A null reward or null resources returns an empty list, even when the rating,
            // reputation or consumables would give rows.
            var hasRewards = _reward != null && _reward.resources != null &&
                (_reward.resources.Count > 0 || rating > 0);

            if (!hasRewards)
            {
                return viewModels;
            }

            var resourceReward = PlayerResources.Create(_reward.resources);
            var totalResources = GetTotalResources();
            // Each row gets the reward amount and the total minus that amount; e.g. a total of 150
            // gold and a reward of 100 passes 100 and 50 to SetItem.
            var resources = totalResources - resourceReward;
            var available = DataCenter.PlayerModel.GetAvailableResources();
            foreach (var resource in resourceReward.GetDataSorted())
            {
                // Resources missing from GetAvailableResources are skipped, and so are zero or
                // negative amounts.
                if (!available.Contains(resource.Key)) continue;

                if (resource.Value > 0)
                {
                    var vm = CreateChildViewModel<ResourceRewardAppearanceViewModel>();
                    var total = resources.GetResource(resource.Key);
                    vm.SetItem(resource.Key, resource.Value, total);
                    viewModels.Add(vm);
                }
            }
            if (rating > 0)
            {
                var vm = CreateChildViewModel<ResourceRewardAppearanceViewModel>();
                vm.SetItem("rating", rating);
                viewModels.Add(vm);
            }
            if (_reward.reputation != null)
            {
                foreach (var resource in _reward.reputation)
                {
                    var vm = CreateChildViewModel<ResourceRewardAppearanceViewModel>();
                    vm.SetItem(resource.Key, resource.Value);
                    viewModels.Add(vm);
                }
            }
            if (_reward.consumables != null)
            {
                // A view model is created for every consumable, but only those whose appearance
                // type is Row are kept.
                viewModels.AddRange(
                    _reward.consumables.Select(c =>
                                                   {
                                                       var vm = CreateChildViewModel<ConsumableRewardAppearanceViewModel>();
                                                       vm.SetItem(c);
                                                       return vm;
                                                   })
                        .Where(vm => vm.AppearanceTypeType == RewardAppearanceType.Row)
                        .Cast<RewardAppearanceViewModel>());
            }
            var clanChestReward = GetClanChestReward();

            if (clanChestReward > 0)
            {
                var vm = CreateChildViewModel<ResourceRewardAppearanceViewModel>();
                vm.SetItem("clanChestPoints", clanChestReward);
                viewModels.Add(vm);
            }
            return viewModels;
        }

        protected int GetClanChestReward()
        {
            var player = Logic.Clan;

            // Returns 0 when there is no clan or clan chest, the current user is not a chest
            // member, a rewardIdx is already set, or the current time is past endTime.
            if (player == null || 
                player.clanChest == null ||
                !player.clanChest.members.ContainsKey(Logic.Data.self.userId) ||
                player.clanChest.rewardIdx != null ||
                Logic.TimeProvider.GetTime() > player.clanChest.endTime)
            {
                return 0;
            }
            return GetClanChestRewardFromDef(); 
        }

        /// <summary>
        /// The base returns 0, so previews that do not override it show no clan chest row.
        /// </summary>
        protected virtual int GetClanChestRewardFromDef() { return 0; }

        public List<SquadElementParams> Units { get { return GetUnits(); } }

        protected virtual List<SquadElementParams> GetUnits()
        {
            var result = new List<SquadElementParams>();
            var squads = GetSquads();

            foreach (var squad in squads)
            {
                // Empty squads are skipped, so the result can be shorter than the squad
                // collection.
                if (squad.IsEmpty()) continue;
                var info = new UnitDefInfoProvider(squad.defId, 0, Logic);
                string heroIcon = null;
                bool isHeroDead = false;

                if (squad.heroId != null)
                {
                    var hero = DataCenter.HeroesModel.Heroes[squad.heroId.Value];
                    heroIcon = hero.Def.smallIcon;
                    // The dead flag is reported only when UseDeadHeroes is false; when it is true,
                    // every hero is shown as alive.
                    if (hero != null && !UseDeadHeroes)
                    {
                        isHeroDead = hero.Dead;
                    }
                }
                result.Add(new SquadElementParams(heroIcon, info.SmallIcon, squad.count, isHeroDead));
            }
            return result;
        }

        protected virtual bool UseDeadHeroes { get { return false; } }
        protected virtual int GetWinRating() { return Logic.Queries.GetWinRating(null); }
        /// <summary>
        /// Subclasses override this to supply the totals that the reward rows are measured against.
        /// </summary>
        protected virtual PlayerResources GetTotalResources() { return null; }
        /// <summary>
        /// Defaults to all of the player's squads; override it to preview a different set.
        /// </summary>
        protected virtual IEnumerable<SquadModel> GetSquads() { return DataCenter.SquadsModel.Squads.Values; }

        public abstract void TryAttack();
        public abstract void Reinit();

        #region Properties
        /// <summary>
        /// Reads and writes the static _backButtonType, so setting it on one preview changes it for
        /// all.
        /// </summary>
        public BackButtonType BackType { get {return _backButtonType;} set {_backButtonType = value;} }

        #endregion
    }

    /// <summary>
    /// Display data for one non-empty squad row; HeroIcon is null when the squad has no hero.
    /// </summary>
    public struct SquadElementParams
    {
        public string HeroIcon;
        public string UnitsIcon;
        public int Count;
        public bool IsHeroDead;

        public SquadElementParams(string heroIcon, string unitsIcon, int count, bool isHeroDead)
        {
            HeroIcon = heroIcon;
            UnitsIcon = unitsIcon;
            Count = count;
            IsHeroDead = isHeroDead;
        }
    }

    public struct EnemyScoutParams
    {
        public string Name;
        public int? Level;
        public int? Rating;

        public EnemyScoutParams(string name, int? level, int? rating)
        {
            Name = name;
            Level = level;
            Rating = rating;
        }
    }
}
