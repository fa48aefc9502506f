/*
 * Default popup setup for a global map item. It is always ready, names the generic item popup
 * prefab and fills that prefab with the item's name, its reward recomputed with bonus, the button
 * entries and the timer. Subclasses may override the prefab and Init.
 */
using System.Collections.Generic;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class GlobalMapItemPopupInitializer : IPopupInitializer
    {
        protected readonly GlobalMapItem _item;
        protected readonly IGuiManager _guiManager;

        public GlobalMapItemPopupInitializer(GlobalMapItem item, IGuiManager guiManager)
        {
            _item = item;
            _guiManager = guiManager;
        }

        public bool IsReadyToBeCreated { get { return true; } }

        public virtual string PrefabId
        {
            get { return "Gui/GlobalMap/GlobalItemPopup"; }
        }

        public virtual void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0)
        {
            var view = popupObject.GetComponent<GlobalItemPopup>();
            view.Init(followPoint, topAnchor, bottomAnchor);
            // Uses GetRewardWithBonus rather than the cached Reward, so the popup shows the value
            // at the time it opens.
            view.Init(_item.Name, _item.GetRewardWithBonus(), _guiManager, entries, timer);
        }
    }
}
