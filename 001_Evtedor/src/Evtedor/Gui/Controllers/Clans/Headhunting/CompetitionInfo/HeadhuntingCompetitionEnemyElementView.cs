/*
 * Enemy clan row used as a carousel item. The carousel's data is a clan id, which Init passes to
 * the view model. Its milestone markers are EnemyMilestoneView components shown through the GUI
 * manager, and Clear does nothing.
 */
using Evtedor.Services.ViewServices;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    [Resource("Gui/ClanHeadhunting/CompetitionEnemyElementView")]
    public class HeadhuntingCompetitionEnemyElementView : HeadhuntingCompetitionElementView<HeadhuntingCompetitionEnemyElementViewModel>, ICarouselItem<string>
    {
        string ICarouselItem<string>.Data
        {
            get { return ViewModel.ClanId; }
        }

        RectTransform ICarouselItem<string>.Rect
        {
            get { return transform as RectTransform; }
        }

        void ICarouselItem<string>.Init(string clanId)
        {
            ViewModel.ClanId = clanId;
        }

        void ICarouselItem<string>.Clear() {}

        protected override MilestoneView CreateMilestone(Transform milestoneContainer)
        {
            return Use<IGuiManager>().ShowComponent<EnemyMilestoneView>(milestoneContainer);
        }
    }
}
