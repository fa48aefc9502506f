/*
 * Clan variant of the market screen: the cost handler returns null for any cost, and resources
 * come from the clan manager.
 */
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Market/ScreenClanMarket")]
    class ScreenClanMarket : ScreenMarket
    {
        protected override PlayerResources ResourceCostHandler(PlayerResources res)
        {
            return null;
        }

        protected override PlayerResources ResourcesHandler()
        {
            return _dataCenter.ClanManager.Resources;
        }
    }
}
