/*
 * Enemy-side milestone view that only binds MilestoneView to its own prefab path.
 */
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
	[Resource("Gui/ClanHeadhunting/EnemyMilestoneView")]
	public class EnemyMilestoneView : MilestoneView
	{
	}
}
