/*
 * Tells the popup system that mine popups can always be created, names the popup prefab, and fills
 * a created popup with the mine item and the data center.
 */
using System.Collections.Generic;
using Evtedor.Services.ModelServices;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class MineMapItemPopupInitializer : IPopupInitializer
    {
        private readonly GlobalMapItem _item;
        private readonly IDataCenter _dataCenter;

        public MineMapItemPopupInitializer(GlobalMapItem item, IDataCenter dataCenter)
        {
            _item = item;
            _dataCenter = dataCenter;
        }

        public bool IsReadyToBeCreated
        {
            get { return true; }
        }

        public string PrefabId
        {
            get { return "Gui/GlobalMap/MineGlobalItemPopup"; }
        }

        public void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor,
            Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0)
        {
            var popup = popupObject.GetComponent<MineGlobalItemPopup>();

            // Positioning is set up first, then the mine content; the timer argument is not used.
            popup.Init(followPoint, topAnchor, bottomAnchor);
            popup.Init(_item, _dataCenter, entries);
        }
    }
}
