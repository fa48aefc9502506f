/*
 * Builds the temporary buff cell popup for the menu system. It keeps the item and services passed
 * at construction, reports itself as always ready and names the prefab to spawn.
 */
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class TemporaryBuffCellPopupInitializer : IPopupInitializer
    {
        protected readonly TemporaryBuffGlobalMapItem _item;
        protected readonly IDataCenter _dataCenter;
        protected readonly IGuiManager _guiManager;

        public TemporaryBuffCellPopupInitializer(TemporaryBuffGlobalMapItem item, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _item = item;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
        }

        public bool IsReadyToBeCreated
        {
            get
            {
                return true;
            }
        }

        public string PrefabId
        {
            get
            {
                return "Gui/GlobalMap/TemporaryBuffCellPopup";
            }
        }

        /// <summary>
        /// Finds the TemporaryBuffCellPopup component on the spawned object, positions it with the
        /// follow point and anchors, and then fills its content from the item. Unity's GetComponent
        /// returns null if the prefab lacks that component.
        /// </summary>
        public virtual void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries, double nextTimer) 
        {
            var gameObjectWrapper = popupObject.GetComponent<TemporaryBuffCellPopup>();

            gameObjectWrapper.Init(followPoint, topAnchor, bottomAnchor);
            gameObjectWrapper.Init(_item, _dataCenter, _guiManager, entries);
        }
    }
}
