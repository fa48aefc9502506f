/*
 * Map view for the clan headquarters that adds nothing to the generic MapItemView behaviour for
 * its model.
 */
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Evtedor.Models.ClanBase;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

namespace Evtedor.Views.ClanBase
{
    public class ClanHeadquartersView : MapItemView<ClanHeadquartersModel>
    {
    }
}
