/*
 * Tells the popup system which prefab to load for a carrier popup, and fills it: Init first
 * positions the popup from the follow point and anchors, then passes in the two clans and the
 * button callbacks. It is always ready to be created, and the timer argument is not used.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class HeavyShipPopupInitializer : IPopupInitializer
    {
        private readonly ClanDataBase _clan;

        private readonly ClanDataBase _ownClan;

        public HeavyShipPopupInitializer(ClanDataBase clan, ClanDataBase ownClan) {
            _clan = clan;
            _ownClan = ownClan;
        }

        public bool IsReadyToBeCreated {
            get { return true; }
        }

        public string PrefabId {
            get { return "Gui/ClanWar/HeavyShipGlobalItemPopup"; }
        }

        public void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0)
        {
            var onemPopup = popupObject.GetComponent<HeavyShipGlobalItemPopup>();
            onemPopup.Init(followPoint, topAnchor, bottomAnchor);
            onemPopup.Init(_clan, _ownClan, entries);
        }
    }
}
