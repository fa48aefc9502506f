/*
 * Supplies a car marker with its clan's points and its progress along the track, both taken from
 * the parent competition element view model. Position is recalculated on each PositionChangedEvent
 * and whenever the parent calls OnPointsChanged. Each recalculation re-announces IsFocused so the
 * view can disable its scroll button.
 */
using JetBrains.Annotations;
using Evtedor.Clans;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class HeadhuntingCarViewModel : HeadhuntingMovableViewModel
    {
        private HeadhuntingCompetitionElementViewModel _elementViewModel;
        private const float _focusDeviation = 0.01f;

        public HeadhuntingCarViewModel([NotNull] IViewModelFactory factory) : base(factory)
        {
        }

        private HeadhuntingCompetitionElementViewModel ElementViewModel
        {
            get
            {
                // The parent lookup runs once and is cached; a null result is looked up again on
                // the next access.
                return _elementViewModel ?? (_elementViewModel = FindParent<HeadhuntingCompetitionElementViewModel>());
            }
        }

        public int Points
        {
            get
            {
                return ElementViewModel.Points;
            }
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();

            Use<IEventDispatcher>().Subscribe<PositionChangedEvent>(this, e => CalculatePosition());
        }

        public bool IsFocused
        {
            get
            {
                var competition = Use<IDataCenter>().HeadhuntingModel.Competition;
                // Asks the competition model whether these points count as focused, with a
                // tolerance of 0.01.
                return competition.PointsIsFocused(Points, _focusDeviation);
            }
        }

        private void CalculatePosition()
        {
            Progress = ElementViewModel.RelativeProgress;
            PropertyChanged(() => IsFocused);
        }

        public void ScrollToCar()
        {
            Use<IDataCenter>().HeadhuntingModel.Competition.ScrollToPoints(Points);
        }

        public void OnPointsChanged()
        {
            PropertyChanged(() => Points);
            CalculatePosition();
        }
    }
}
