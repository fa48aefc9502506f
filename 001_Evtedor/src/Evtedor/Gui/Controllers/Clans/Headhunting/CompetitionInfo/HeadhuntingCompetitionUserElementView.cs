/*
 * Shows the user's own clan in the competition view and differs from the shared element base only
 * by creating a user milestone marker.
 */
using Evtedor.Services.ViewServices;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    [Resource("Gui/ClanHeadhunting/CompetitionUserElementView")]
    public class HeadhuntingCompetitionUserElementView : HeadhuntingCompetitionElementView<HeadhuntingCompetitionUserElementViewModel>
    {
        protected override MilestoneView CreateMilestone(Transform milestoneContainer)
        {
            return Use<IGuiManager>().ShowComponent<UserMilestoneView>(milestoneContainer);
        }
    }
}
