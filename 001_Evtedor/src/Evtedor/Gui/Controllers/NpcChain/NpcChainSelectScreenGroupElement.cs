/*
 * Shows a chain set as a container of child entries. Init stores the services and the parent data,
 * then creates one NpcChainSelectScreenElement per child data under the items container, scales it
 * down, passes it the same services and initialises it. Clear destroys the spawned children and is
 * called from the parent element's Clear.
 */
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers.NpcChain
{
    public class NpcChainSelectScreenGroupElement : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _setItemsContainer;
        [SerializeField]
        private NpcChainSelectScreenElement _itemPrefab;

        private IDataCenter _dataCenter;
        private IGuiManager _guiManager;
        private ISharedLogic _logic;

        /// <summary>
        /// Applied to x and y of each child; the two-argument Vector3 constructor leaves z at 0.
        /// </summary>
        [SerializeField]
        private float _childItemsScale = 0.84f;

        public RectTransform ItemsContainer
        {
            get { return _setItemsContainer; }
        }

        public NpcChainSelectScreenElementData Data { get; private set; }

        public void Init(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager, NpcChainSelectScreenElementData data)
        {
            Data = data;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _logic = logic;
            _setItemsContainer.gameObject.SetActive(true);
            CreateSetItems();
        }

        private void CreateSetItems()
        {
            // ChildsData is set only by SetChildsData; if that was not called, a warning is logged
            // and no items are created.
            if (Data == null || Data.ChildsData == null)
            {
                Debug.LogWarning("Childs data is null");
                return;
            }

            foreach (NpcChainSelectScreenElementData childData in Data.ChildsData)
            {
                // Each child receives data flagged as a child item, so its Init shows its own
                // state instead of another group.
                NpcChainSelectScreenElement item = _itemPrefab.gameObject.InstantiateInParent<NpcChainSelectScreenElement>(_setItemsContainer, false);
                item.transform.localScale = new Vector3(_childItemsScale, _childItemsScale);
                item.SetEnvironment(_dataCenter, _guiManager, _logic);
                item.Init(childData);
            }
        }

        public void Clear()
        {
            // Every spawned child is removed, so a later Init starts from an empty container.
            _setItemsContainer.transform.RemoveAllChildren();
        }
    }
}
