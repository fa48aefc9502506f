/*
 * Base view model for a competition row. It keeps a window of progress points around the current
 * scroll position and maps the row's points and each reward chest's points into that window as a
 * fraction. CalculatePosition rebuilds the window when the container is set, on each
 * PositionChangedEvent and on chest changes, then re-announces Progress, BackgroundProgress and
 * MilestonesCount. Point changes go through RefreshProgress, which also pushes the update to child
 * car view models. Subclasses supply Points, Place and the clan logo.
 */
using System;
using System.Linq;
using Assets.Scripts.Evtedor.Clans;
using JetBrains.Annotations;
using Evtedor.Clans;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using Math = System.Math;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public abstract class HeadhuntingCompetitionElementViewModel : ViewModelBase
    {
        public struct Bounds
        {
            public int Min;
            public int Max;

            public Bounds(int min, int max)
            {
                Min = min;
                Max = max;
            }
        }

        public class ClanLogoData
        {
            public readonly ClanLogo Logo;
            public readonly ClanDef ClanDef;

            public ClanLogoData(ClanLogo logo, ClanDef clanDef)
            {
                Logo = logo;
                ClanDef = clanDef;
            }
        }

        /// <summary>
        /// Chests up to 10% of the window width outside either edge still count as visible
        /// milestones.
        /// </summary>
        private const float _overlappingRange = 0.1f;
        private const float _backgroundMultiplier = -0.5f;
        private const string _backgroundImage = "background_city";
        private Bounds _currentBounds;

        public abstract int Points { get; }
        public abstract int Place { get; }
        public abstract ClanLogoData CurrentClanLogoData { get; }

        protected HeadhuntingCompetitionElementViewModel([NotNull] IViewModelFactory factory) : base(factory)
        {
        }

        public float Progress
        {
            get
            {
                return GetRelativeProgress(Points);
            }
        }

        public float BackgroundProgress
        {
            get
            {
                // Position of zero points in the window, scaled by -0.5 so the background shifts
                // the opposite way at half the rate.
                return GetRelativeProgress(0) * _backgroundMultiplier;
            }
        }

        public virtual string BackgroundImage
        {
            get { return _backgroundImage; }
        }

        public float RelativeProgress
        {
            get { return GetRelativeProgress(Points); }
        }

        public bool PlaceIsVisible
        {
            get
            {
                return Use<IDataCenter>().HeadhuntingModel.GroupPoints.Count > 0;
            }
        }

        public int MilestonesCount
        {
            get
            {
                // Must use the same filter and order as SetMilestonesViewModels so that the view
                // creates enough milestone views.
                return Use<IDataCenter>().HeadhuntingModel.GetChestsData().Where(CheckChestInBounds).Count();
            }
        }

        protected HeadhuntingCompetitionModel Model
        {
            get
            {
                return Use<IDataCenter>().HeadhuntingModel.Competition;
            }
        }

        private float PointsPerScreen
        {
            get
            {
                return _currentBounds.Max - _currentBounds.Min;
            }
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();

            Use<IDataCenter>().HeadhuntingModel.ChestsChanged += OnChestsChanged;
            Use<IDataCenter>().HeadhuntingModel.GroupPointsLoaded += OnGroupPointsLoaded;
            Use<IEventDispatcher>().Subscribe<PositionChangedEvent>(this, e => CalculatePosition());

            CalculatePosition();
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            Use<IDataCenter>().HeadhuntingModel.ChestsChanged -= OnChestsChanged;
            Use<IDataCenter>().HeadhuntingModel.GroupPointsLoaded -= OnGroupPointsLoaded;
        }

        private void OnChestsChanged(ClanHeadhuntingChestDef[] clanHeadhuntingChestDefs)
        {
            CalculatePosition();
        }

        private void OnGroupPointsLoaded(System.Collections.Generic.Dictionary<string, ClanHhPointsInfo> info)
        {
            // Place and its visibility depend on the group points that just loaded.
            PropertyChanged(() => Place);
            PropertyChanged(() => PlaceIsVisible);
            RefreshProgress();
        }

        private void CalculatePosition()
        {
            // Example: MaxPoints 10000 and scrollMapScale 10 give scale 1000; at scroll position 2
            // the window is [1400, 2500], 1100 points wide. The window is asymmetric, reaching 0.6
            // before the position and 0.5 after it.
            double scale = Model.MaxPoints / Use<ISharedLogic>().Defs.clanHeadhunting.scrollMapScale;
            double min = (Model.CompetitionScrollPosition - 0.6f) * scale;
            double max = (Model.CompetitionScrollPosition + 0.5f) * scale;
            _currentBounds = new Bounds((int)min, (int)max);

            PropertyChanged(() => Progress);
            PropertyChanged(() => BackgroundProgress);
            PropertyChanged(() => MilestonesCount);
        }

        public void SetMilestonesViewModels(MilestoneViewModel[] vms)
        {
            var chests = Use<IDataCenter>().HeadhuntingModel.GetChestsData().Where(CheckChestInBounds).ToList();
            // Chest i fills view model i; spare view models get Points -1 and Progress 0.
            for (int i = 0; i < vms.Length; i++)
            {
                if (chests.Count > i)
                {
                    vms[i].Points = chests[i].points;
                    vms[i].Progress = GetRelativeProgress(chests[i].points);
                }
                else
                {
                    vms[i].Points = -1;
                    vms[i].Progress = 0;
                }
            }
        }

        protected void OnPointsChanged(int points)
        {
            RefreshProgress();
        }

        private bool CheckChestInBounds(ClanHeadhuntingChestDef chest)
        {
            var points = (float)Model.ConvertToProgressPoints(chest.points);
            // With the window [1400, 2500], a chest counts if its converted points lie in [1290,
            // 2610].
            return points >= _currentBounds.Min - _overlappingRange*PointsPerScreen && points <= _currentBounds.Max + _overlappingRange*PointsPerScreen;
        }

        private float GetRelativeProgress(int points)
        {
            // Guards against a zero-width or inverted window, for example before CalculatePosition
            // has run.
            if (PointsPerScreen <= 0)
                return 0;

            points = (int)Model.ConvertToProgressPoints(points);
            // Fraction of the window, capped at 1.1 so markers past the right edge stay just
            // beyond it; points below the window give negative values. With [1400, 2500], 1950
            // progress points give 0.5.
            return (float) Math.Min((points - _currentBounds.Min)/PointsPerScreen, 1.1f);
        }

        public void RefreshProgress()
        {
            PropertyChanged(() => Points);
            PropertyChanged(() => Progress);
            // Cars read their points from this element, so they are refreshed here too.
            Children.OfType<HeadhuntingCarViewModel>().ForEach(vm => vm.OnPointsChanged());
        }
    }
}
