/*
 * Builds the clan base popup from the player's data. It picks one action with a matching
 * description and passes the popup only that action's callback. A dock that is missing or at level
 * -1 gives Repair; failing that, an empty clan id gives Clan; otherwise the action is GoHome with
 * no description. The popup's button filtering then shows only that one button.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class ClanBaseMapItemPopupInitializer : IPopupInitializer
    {
        /// <summary>
        /// Reports ready unconditionally, so nothing is awaited before the popup is created.
        /// </summary>
        public bool IsReadyToBeCreated { get { return true; } }

        public string PrefabId { get { return "Gui/GlobalMap/ClanBaseItemPopup"; } }

        private readonly GlobalMapItem _item;
        private readonly IDataCenter _dataCenter;

        public ClanBaseMapItemPopupInitializer(GlobalMapItem item, IDataCenter dataCenter)
        {
            _item = item;
            _dataCenter = dataCenter;
        }

        public void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0)
        {
            string description = null;
            CanvasButtonType buttonType = CanvasButtonType.GoHome;

            // The dock is checked first, so a player with no dock is asked to repair it even when
            // not in a clan.
            if (!_dataCenter.Data.self.levels.ContainsKey("dock") ||
                _dataCenter.Data.self.levels["dock"] == -1)
            {
                description = "clans_carrier_restore_dock";
                buttonType = CanvasButtonType.Repair;
            }
            else if (string.IsNullOrEmpty(_dataCenter.Data.self.clanId))
            {
                description = "clans_carrier_need_to_join";
                buttonType = CanvasButtonType.Clan;
            }

            var popup = popupObject.GetComponent<ClanBaseMapItemPopup>();
            // The base Init places the popup first; the second overload then fills in its content.
            popup.Init(followPoint, topAnchor, bottomAnchor);
            popup.Init(_item, Elravan.Locale.Locale.TryGet(description), GetSubentries(entries, buttonType));
        }

        /// <summary>
        /// Returns a new dictionary holding at most the one requested entry. If entries is null or
        /// lacks the key, the result is empty and the popup hides every button.
        /// </summary>
        private Dictionary<CanvasButtonType, UnityAction> GetSubentries(Dictionary<CanvasButtonType, UnityAction> entries, CanvasButtonType type)
        {
            var result = new Dictionary<CanvasButtonType, UnityAction>();
            if (entries != null && entries.ContainsKey(type))
            {
                result.Add(type, entries[type]);
            }

            return result;
        }
    }
}
