/*
 * Keeps the full-screen containers that map-following GUI is parented to: a lasting and a passing
 * pair for locations, a pair for the global map, and lasting ones for the clan and NPC-chain
 * global maps. Awake publishes the instance and fills every unassigned container, so the
 * properties are not null once Awake has run. Only UpdatePersistent decides which lasting
 * container is visible, so it must be called again whenever the game state changes. The temporary
 * containers are never hidden here.
 */
using Evtedor.Services.ModelServices;
using UnityEngine;

namespace Evtedor.Gui.Canvases
{
    /// <summary>
    /// The canvas of the GUI that follows map items: for each kind of map a container of lasting
    /// elements (shown only while that map is the game state's) and one of passing elements such
    /// as popups. Containers missing from the scene are made on Awake.
    /// </summary>
    public class DynamicCanvas : CanvasBase
    {
        [SerializeField]
        private RectTransform _persistentContainer;
        [SerializeField]
        private RectTransform _temporaryContainer;
        [SerializeField]
        private RectTransform _globalPersistentContainer;
        [SerializeField]
        private RectTransform _globalTemporaryContainer;
        [SerializeField]
        private RectTransform _clanGlobalPersistentContainer;
        [SerializeField]
        private RectTransform _npcChainGlobalPersistentContainer;

        /// <summary>
        /// Set in Awake, so the canvas that woke last is the one returned.
        /// </summary>
        public static DynamicCanvas Instance { get; private set; }

        public RectTransform PersistentContainer { get { return _persistentContainer; } }
        public RectTransform TemporaryContainer { get { return _temporaryContainer; } }
        public RectTransform GlobalPersistentContainer { get { return _globalPersistentContainer; } }
        public RectTransform GlobalTemporaryContainer { get { return _globalTemporaryContainer; } }
        public RectTransform ClanGlobalPersistentContainer { get { return _clanGlobalPersistentContainer; } }
        public RectTransform NpcChainGlobalPersistentContainer { get { return _npcChainGlobalPersistentContainer; } }

        protected override void Awake()
        {
            base.Awake();
            Instance = this;
            // Each unassigned field gets a new stretched child named after it, and fields assigned
            // in the scene are kept as they are.
            _persistentContainer = _persistentContainer ?? Create("PersistentContainer");
            _temporaryContainer = _temporaryContainer ?? Create("TemporaryContainer");
            _globalPersistentContainer = _globalPersistentContainer ?? Create("GlobalPersistentContainer");
            _globalTemporaryContainer = _globalTemporaryContainer ?? Create("GlobalTemporaryContainer");
            _clanGlobalPersistentContainer = _clanGlobalPersistentContainer ?? Create("ClanGlobalPersistentContainer");
            _npcChainGlobalPersistentContainer = _npcChainGlobalPersistentContainer ?? Create("NpcChainGlobalPersistentContainer");
        }

        /// <summary>
        /// The data center is not used; the call only applies the current game state's visibility
        /// once.
        /// </summary>
        public void Init(IDataCenter dataCenter)
        {
            UpdatePersistent();
        }

        /// <summary>
        /// Shows the lasting elements of the current game state's map only.
        /// </summary>
        public void UpdatePersistent()
        {
            var state = GameStateManager.GameState;
            // One container serves location, own mine, carrier and preview states alike. In any
            // other state, e.g. the global map, it is hidden while the matching global container
            // is shown.
            _persistentContainer.gameObject.SetActive(state.IsLocation() || state.IsOurMine() || state.IsCarrier() || state.IsPreview());
            _globalPersistentContainer.gameObject.SetActive(state.IsGlobalMap());
            _clanGlobalPersistentContainer.gameObject.SetActive(state.IsClanGlobalMap());
            _npcChainGlobalPersistentContainer.gameObject.SetActive(state.IsNpcChainGlobalMap());
        }

        /// <summary>
        /// Only the Canvas component is switched, so the containers keep their active flags and
        /// come back as they were. Nothing happens if CanvasObject is null.
        /// </summary>
        public void SetCanvasesEnabled(bool enabled)
        {
            if (CanvasObject != null)
                CanvasObject.enabled = enabled;
        }

        /// <summary>
        /// Anchors at (0,0) and (1,1) with zero offsets make the container fill the canvas exactly.
        /// SetParent with false keeps the local values instead of the world position.
        /// </summary>
        private RectTransform Create(string containerName)
        {
            var container = new GameObject(containerName).AddComponent<RectTransform>();
            container.SetParent(transform, false);
            container.anchorMin = Vector2.zero;
            container.anchorMax = Vector2.one;
            container.offsetMin = container.offsetMax = Vector2.zero;
            return container;
        }
    }
}
