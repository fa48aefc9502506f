/*
 * Base for milestone markers on the competition track, whose GameObject is shown or hidden through
 * a binding to the view model's IsVisible.
 */
namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public abstract class MilestoneView : HeadhuntingMovableView<MilestoneViewModel>
    {
        private bool IsVsisible
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();

            Bind(() => IsVsisible, vm => vm.IsVisible);
        }
    }
}
