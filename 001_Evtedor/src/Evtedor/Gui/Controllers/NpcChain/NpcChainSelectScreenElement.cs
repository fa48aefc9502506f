/*
 * Renders one entry of the NPC chain selection carousel. A caller first supplies services through
 * SetEnvironment, then Init binds an element data object and decides what to show. An entry whose
 * definition has a chain set id and is not itself a child is shown as a group, which spawns child
 * elements of this same type. Any other entry works out a state from the player's chain record and
 * level, then activates one of the available, in-progress, locked or set-preview panels. Highlight
 * changes arrive through the data's HighlightChanged event. Clear removes subscriptions, handlers
 * and visual effects so the element can be reinitialised or destroyed.
 */
using System;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
    public class NpcChainSelectScreenElement : MonoBehaviour, ICarouselItem<NpcChainSelectScreenElementData>, IDisposable
    {
        [SerializeField]
        private RectTransform _inProgressPanel;
        [SerializeField]
        private RectTransform _availablePanel;
        [SerializeField]
        private RectTransform _lockedPanel;
        [SerializeField]
        private NpcChainSelectScreenAvailableElementHandler _availableHandler;
        [SerializeField]
        private NpcChainSelectScreenInProgressElementHandler _inProgressHandler;
        [SerializeField]
        private Sprite _defaultImage;
        [SerializeField]
        private Image _background;
        [SerializeField]
        private Text _title;
        [SerializeField]
        private Text _stage;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private RectTransform _durationTimerContainer;
        [SerializeField]
        private TimeProgressBar _durationTimer;
        [SerializeField]
        private Text _lockLevel;
        [SerializeField]
        private Text _setTitle;
        [SerializeField]
        private Text _setDescription;
        [SerializeField]
        private RectTransform _previewSetPanel;
        [SerializeField]
        private RectTransform _mainContentContainer;
        [SerializeField]
        private NpcChainSelectScreenGroupElement _groupElement;
        [SerializeField]
        private RectTransform _lockedElementBlockingOverlay;
        [SerializeField]
        private ColorsMap _colorMap;

        /// <summary>
        /// Holds the loader most recently created by LoadIcon; it stays unset when the icon URL is
        /// empty.
        /// </summary>
        private SpriteLoader _iconLoader;
        private IDataCenter _dataCenter;
        private IGuiManager _guiManager;
        private ISharedLogic _logic;
        /// <summary>
        /// Tracks whether the glow material is currently applied, so HighlightItem acts only when
        /// the requested state actually differs from the current one.
        /// </summary>
        private bool _highlighted;
        /// <summary>
        /// Rebuilt on every successful Init over the four panels; all panel switching goes through
        /// its predicate-based SetActive.
        /// </summary>
        private GameObjectsGroup _group;
        private ElementState _elementState;
        private ChainEvent _eventState;

        public RectTransform Rect
        {
            get { return (RectTransform)transform; }
        }

        public NpcChainSelectScreenElementData Data { get; private set; }

        /// <summary>
        /// Raised by Init instead of binding when the player has no chain record or no event for
        /// the entry; in that case the element keeps its previous Data and visuals.
        /// </summary>
        public event Action ReinitRequired;

        /// <summary>
        /// Must be called before Init, which reads _logic, _dataCenter and _guiManager without null
        /// checks.
        /// </summary>
        public void SetEnvironment(IDataCenter dataCenter, IGuiManager guiManager, ISharedLogic logic)
        {
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _logic = logic;
        }

        public virtual void Init(NpcChainSelectScreenElementData entry)
        {
            // Unsubscribing from the old data first keeps a reused element from reacting to
            // highlight changes of an entry it no longer shows.
            if (Data != null)
            {
                Data.HighlightChanged -= HighlightItem;
            }
            if (!_logic.Data.self.npcChains.ContainsKey(entry.NpcChainEventDefId) || !_logic.Queries.NpcChain.HasEvent(entry.NpcChainEventDefId))
            {
                if (ReinitRequired != null)
                {
                    ReinitRequired();
                }
                return;
            }

            Data = entry;
            Data.HighlightChanged += HighlightItem;
            // The event reports only later changes, so the current highlight is applied here
            // directly.
            HighlightItem(Data.Highlight);

            _group = new GameObjectsGroup(new[] { _availablePanel.gameObject, _lockedPanel.gameObject, _inProgressPanel.gameObject, _previewSetPanel.gameObject });

            if (_lockedElementBlockingOverlay != null)
            {
                _lockedElementBlockingOverlay.gameObject.SetActive(false);
            }

            // Only a set head switches to group mode. Children produced by the group have
            // IsChildItem set, so they fall through here and never spawn nested groups.
            if (Data.ChainEventDef.chainsSetId != null && !Data.IsChildItem)
            {
                InitGroup();
                return;
            }

            if (_mainContentContainer != null)
            {
                _mainContentContainer.gameObject.SetActive(true);
            }
            if (_setTitle != null)
            {
                _setTitle.gameObject.SetActive(false);
            }
            if (_groupElement != null)
            {
                _groupElement.gameObject.SetActive(false);
            }

            _elementState = CheckState(Data.NpcChainEventDefId);
            NpcChainEntity chainDef = _logic.Defs.npcChains.events[Data.NpcChainEventDefId];
            // A missing saveDamage value counts as false and gives the default background colour.
            _background.color = chainDef.saveDamage.GetValueOrDefault() ? _colorMap["special"] : _colorMap["default"];

            InitCommon();

            // An available child of a set shows the set preview first; OnSetPreviewClicked later
            // moves it to the available panel through InitElementState.
            if (Data.IsChildItem && _elementState == ElementState.Available)
            {
                InitSetPreview();
                return;
            }

            InitElementState();
        }

        private void InitElementState()
        {
            // The Locked state reuses the in-progress panel. Completed has no branch, so for that
            // state no panel is switched here.
            switch (_elementState)
            {
                case ElementState.Available:
                    InitAvailable();
                    break;
                case ElementState.InProgress:
                    InitInProgress();
                    break;
                case ElementState.Locked:
                    InitInProgress();
                    break;
                case ElementState.NotAvailable:
                    InitLocked();
                    break;
                case ElementState.LockedSetElement:
                    InitLockedSetElement();
                    break;
            }
        }

        public void OnSetPreviewClicked()
        {
            InitElementState();
        }

        private void InitGroup()
        {
            _mainContentContainer.gameObject.SetActive(false);
            _setTitle.gameObject.SetActive(true);
            _groupElement.Init(_logic, _dataCenter, _guiManager, Data);
        }

        private void InitCommon()
        {
            gameObject.SetActive(true);
            _title.text = Locale.TryGet(Data.ChainEventDef.name, string.Empty).Trim().ToUpperInvariant();

            // Locked entries skip starting the duration timer; every other state starts it from
            // the model's duration and elapsed time.
            if (_elementState != ElementState.Locked)
            {
                _durationTimer.StartTick(_dataCenter.NpcChainsModel.GetDuration(Data.NpcChainEventDefId), _dataCenter.NpcChainsModel.GetElapsed(Data.NpcChainEventDefId));
            }

            LoadIcon(Data.ChainEventDef.iconUrl);
            // The stage index is zero-based, so index 0 is displayed as stage 1.
            _stage.text = Locale.TryGet("npcchain_select_dialog_stage_value", _logic.Queries.NpcChain.GetCurrentStageIndex(Data.NpcChainEventDefId) + 1);
        }

        private void InitLockedSetElement()
        {
            // Only child items get the desaturation, overlay and preview. A top-level element in
            // this state changes no panel.
            if (Data.IsChildItem)
            {
                GuiEffect.DesaturateEnable(true, gameObject, this, false, null);
                if (_lockedElementBlockingOverlay != null)
                {
                    _lockedElementBlockingOverlay.gameObject.SetActive(true);
                }
                InitSetPreview();
            }
        }

        private void InitSetPreview()
        {
            _group.SetActive(go => go == _previewSetPanel.gameObject);
            _setDescription.text = Locale.TryGet(Data.ChainEventDef.chainSetDesc ?? string.Empty);
        }

        private void InitInProgress()
        {
            _group.SetActive(go => go == _inProgressPanel.gameObject);
            _background.color = _colorMap["highlighted"];
            _inProgressHandler.Handle(GoTo, _logic, Data);
        }

        private void InitAvailable()
        {
            _group.SetActive(go => go == _availablePanel.gameObject);
            _availableHandler.Handle(GoTo, _logic, Data);
        }

        private void GoTo()
        {
            // Navigation is handed to NpcChainSelectScreen through the GUI manager, using this
            // entry's event id.
            _guiManager.TryGet<NpcChainSelectScreen>(screen => screen.GoToNpcChain(Data.NpcChainEventDefId));
        }

        private void InitLocked()
        {
            _group.SetActive(go => go == _lockedPanel.gameObject);
            _stage.gameObject.SetActive(false);
            _durationTimerContainer.gameObject.SetActive(false);
            GuiEffect.DesaturateEnable(true, _icon.gameObject, this, false, null);
            // The level is displayed one higher than minLevel, so a minLevel of 9 reads as level
            // 10.
            _lockLevel.text = Locale.TryGet("npcchain_select_dialog_locked_lvl", Data.ChainEventDef.minLevel + 1);
        }

        public ElementState CheckState(string eventDefId)
        {
            var npcChains = _logic.Data.self.npcChains;
            // When the npcChains map is null or lacks the id, _eventState becomes null, which
            // forces NotAvailable below.
            _eventState = npcChains != null && npcChains.ContainsKey(eventDefId) ? npcChains[eventDefId] : null;

            NpcChainEntity chainDef = _logic.Defs.npcChains.events[eventDefId];
            ElementState state;
            // The record's numeric state is cast straight to ElementState, so the stored values
            // must match the enum numbers. A player level below minLevel overrides any record; for
            // example, level 4 with minLevel 5 gives NotAvailable.
            if (_eventState != null && _dataCenter.PlayerModel.Level >= chainDef.minLevel)
            {
                state = (ElementState)_eventState.state;
            }
            else
            {
                state = ElementState.NotAvailable;
            }
            return state;
        }

        private void OnDestroy()
        {
            Dispose();
        }

        /// <summary>
        /// The default sprite is shown first. An empty URL keeps it, otherwise the SpriteLoader
        /// replaces it once loading finishes.
        /// </summary>
        private void LoadIcon(string url)
        {
            _icon.gameObject.SetActive(true);
            _icon.sprite = _defaultImage;
            _icon.preserveAspect = true;

            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            _iconLoader = SpriteLoader.Create(_icon, url);
            _iconLoader.Load();
        }

        public void Clear()
        {
            if (Data != null)
            {
                Data.HighlightChanged -= HighlightItem;
            }
            if (_availableHandler != null)
            {
                _availableHandler.Dispose();
            }
            if (_inProgressHandler != null)
            {
                _inProgressHandler.Dispose();
            }

            // Restores what InitLocked and InitInProgress change (highlighted background, hidden
            // stage and timer) and resets the desaturation on both the icon and the whole element.
            _background.color = _colorMap["default"];
            _durationTimerContainer.gameObject.SetActive(true);
            _stage.gameObject.SetActive(true);

            if (_groupElement != null)
            {
                _groupElement.Clear();
            }

            GuiEffect.Reset(_icon.gameObject, this);
            GuiEffect.Reset(gameObject, this);
        }

        /// <summary>
        /// OnDestroy and Dispose both route to Clear, so destruction also drops the handlers'
        /// callbacks.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }

        private void HighlightItem(bool enable)
        {
            if (!_highlighted && enable)
            {
                _highlighted = true;
                // The glow material is loaded from Resources each time a highlight turns on.
                GuiEffect.SetCustomMaterial(Rect.gameObject, this, UnityEngine.Resources.Load<Material>("Materials/TutorialButtonGlow"), true);
            }
            else if (_highlighted && !enable)
            {
                _highlighted = false;
                GuiEffect.Reset(Rect.gameObject, this);
            }
        }

        /// <summary>
        /// The numeric values matter because CheckState casts the stored record state directly to
        /// this enum.
        /// </summary>
        public enum ElementState
        {
            Available = 0,
            InProgress = 1,
            Completed = 2,
            Locked = 3,
            LockedSetElement = 4,
            NotAvailable = 5,
        }
    }
}
