/*
 * Drives the clan headhunting competition screen, which holds the user's clan element, a vertical
 * carousel of rival clan ids, one panel per competition state and a final reward button. Bindings
 * push the view model's rival list, competition state and reward flag into property setters, and
 * each setter redraws its part of the UI. Drag events from one EventTrigger are split by
 * direction: horizontal drags move the view model's scroll position as a fraction of the view
 * width, and vertical drags go on to the carousel scroller. OnContainerSet must run before Show,
 * since it builds the state map and the carousel, and Show records the width that OnDrag divides
 * by.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Carousel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class HeadhuntingCompetitionInfoView : GuiView<HeadhuntingCompetitionInfoViewModel>
    {
        [SerializeField] private EventTrigger _eventTrigger;
        [SerializeField] private Transform _userClanContainer;
        /// <summary>
        /// Hosts the rival carousel and also receives the vertical drags forwarded from the shared
        /// EventTrigger.
        /// </summary>
        [SerializeField] private CarouselVerticalScroller _enemyClansScroller;

        [Header("State objects")]
        [SerializeField] private GameObject _statesContainer;
        [SerializeField] private GameObject _commingState;
        [SerializeField] private GameObject _noMembersState;
        [SerializeField] private GameObject _matchingState;
        [SerializeField] private GameObject _loadingState;

        [Header("Finish panel")]
        [SerializeField] private Button _rewardButton;
        [SerializeField] private Image _rewardImage;
        [SerializeField] private GameObject _rewardGlowing;
        [SerializeField] private Sprite _pedestalSprite;
        [SerializeField] private Sprite _cupSprite;

        /// <summary>
        /// Set once per gesture in OnBeginDrag and read by OnDrag and OnEndDrag to route the rest
        /// of that gesture.
        /// </summary>
        private bool _horizontalScrolling;
        /// <summary>
        /// Width captured in Show from sizeDelta.x, used to turn pixel drag deltas into fractions
        /// of the view width.
        /// </summary>
        private float _width;
        private HeadhuntingCompetitionUserElementView _userElement;
        private Carousel<string> _enemyClansCarousel;

        /// <summary>
        /// Filled by InitializeStateObjects; a state that is not a key here leaves every panel
        /// hidden when it is set.
        /// </summary>
        private IDictionary<HeadhuntingCompetitionState, GameObject> stateObjects = new Dictionary<HeadhuntingCompetitionState, GameObject>();
        /// <summary>
        /// Entries this view added to the shared EventTrigger, kept so a later OnContainerSet can
        /// remove exactly these before adding new ones, which prevents duplicate handlers.
        /// </summary>
        private readonly List<EventTrigger.Entry> _addedTriggerEntries = new List<EventTrigger.Entry>();

        private bool IsShowed
        {
            get { return gameObject.activeInHierarchy; }
        }

        private IEnumerable<string> RivalClans
        {
            get { return ViewModel.RivalClans; }
            // The binding calls this setter, which redraws the carousel; the getter reads the view
            // model directly.
            set { ShowEnemyElements(value); }
        }

        private HeadhuntingCompetitionState CompetitionState
        {
            get { return ViewModel.CompetitionState; }
            set {
                // Activates the panel whose key matches and deactivates every other panel, so at
                // most one state panel is visible.
                foreach (var pair in stateObjects)
                    pair.Value.SetActive(pair.Key == value);
            }
        }

        private bool FinalRewardAvailable
        {
            get { return ViewModel.IsFinalRewardAvailable; }
            // True shows the glow and the cup sprite; false hides the glow and shows the pedestal.
            set {
                _rewardGlowing.SetActive(value);
                _rewardImage.sprite = value ? _cupSprite : _pedestalSprite;
            }
        }

        private void InitializeStateObjects()
        {
            // Cleared first because Dictionary.Add throws on a duplicate key when OnContainerSet
            // runs again.
            stateObjects.Clear();

            stateObjects.Add(HeadhuntingCompetitionState.Comming, _commingState);
            stateObjects.Add(HeadhuntingCompetitionState.NoMembers, _noMembersState);
            stateObjects.Add(HeadhuntingCompetitionState.Matching, _matchingState);
            stateObjects.Add(HeadhuntingCompetitionState.Loading, _loadingState);
        }
            

        private void AddTriggerListener(EventTriggerType triggerType, Action<PointerEventData> handler)
        {
            var entry = new EventTrigger.Entry {eventID = triggerType};
            // EventTrigger callbacks pass BaseEventData, so the handler casts it to the
            // PointerEventData that drag events carry.
            entry.callback.AddListener(e => handler((PointerEventData) e));

            _eventTrigger.triggers.Add(entry);
            _addedTriggerEntries.Add(entry);
        }

        public override void OnContainerSet()
        {
            InitializeStateObjects();

            // A new carousel is built each time the container is set, using the GUI manager to
            // create the element views.
            var factory = new CarouselViewFactory<string, HeadhuntingCompetitionEnemyElementView>(Use<IGuiManager>());
            _enemyClansCarousel = new Carousel<string>(_enemyClansScroller, factory);
            foreach (var entry in _addedTriggerEntries)
                _eventTrigger.triggers.Remove(entry);
            _addedTriggerEntries.Clear();
            // Removing before adding keeps exactly one reward click listener, however often this
            // method runs.
            _rewardButton.onClick.RemoveListener(OnRewardClicked);
            AddTriggerListener(EventTriggerType.InitializePotentialDrag, OnInitializePotentialDrag);
            AddTriggerListener(EventTriggerType.BeginDrag, OnBeginDrag);
            AddTriggerListener(EventTriggerType.EndDrag, OnEndDrag);
            AddTriggerListener(EventTriggerType.Drag, OnDrag);
            _rewardButton.onClick.AddListener(OnRewardClicked);
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _enemyClansCarousel.Clear();
            _enemyClansCarousel = null;
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();

            // Each binding feeds the setter above whenever the view model raises PropertyChanged
            // for the matching property.
            Bind(() => RivalClans, vm => vm.RivalClans);
            Bind(() => CompetitionState, vm => vm.CompetitionState);
            Bind(() => FinalRewardAvailable, vm => vm.IsFinalRewardAvailable);
        }

        public void Show()
        {
            // A repeated Show returns here, so the width and the elements are not rebuilt.
            if (IsShowed)
                return;

            gameObject.SetActive(true);
            // The state container starts visible, and ShowEnemyElements then hides it if rivals
            // exist.
            _statesContainer.SetActive(true);

            _width = this.RectTransform().sizeDelta.x;

            ShowUserElement();
            // Called directly because binding updates that arrive while the view is inactive are
            // dropped by the IsShowed check.
            ShowEnemyElements(ViewModel.RivalClans);
        }

        public void Hide()
        {
            if (_userElement != null)
                _userElement.Close();

            gameObject.SetActive(false);
        }

        private void ShowUserElement()
        {
            // The user element is created only once while the reference is held.
            if (_userElement != null)
                return;

            _userElement = Use<IGuiManager>().ShowComponent<HeadhuntingCompetitionUserElementView>(_userClanContainer);
            // Placed as the first child of its container, ahead of the other children.
            _userElement.transform.SetAsFirstSibling();
        }

        private void ShowEnemyElements(IEnumerable<string> value)
        {
            // Skipped while inactive; Show calls this again with the current list.
            if (!IsShowed)
                return;

            // ToList evaluates the view model's lazily filtered sequence once, so Count and the
            // carousel see the same snapshot.
            var clans = value.ToList();
            _enemyClansCarousel.Update(clans);

            // The state panels show only when there are no rivals: zero rivals keeps them visible,
            // three rivals hides them.
            _statesContainer.SetActive(clans.Count <= 0);
        }

        private void OnInitializePotentialDrag(PointerEventData args)
        {
            _enemyClansScroller.OnInitializePotentialDrag(args);
        }

        private void OnBeginDrag(PointerEventData args)
        {
            // Direction comes from the first delta: (12, -5) gives 12 > 5, so horizontal; a tie
            // such as (5, 5) counts as vertical.
            _horizontalScrolling = Mathf.Abs(args.delta.x) > Mathf.Abs(args.delta.y);
            // Horizontal gestures never reach the scroller's begin or end, so the carousel stays
            // still.
            if (_horizontalScrolling)
                return;

            _enemyClansScroller.OnBeginDrag(args);
        }

        private void OnEndDrag(PointerEventData args)
        {
            if (_horizontalScrolling)
                return;

            _enemyClansScroller.OnEndDrag(args);
        }

        private void OnDrag(PointerEventData args)
        {
            if (_horizontalScrolling)
            {
                // With a width of 800, a 40-pixel drag to the left (delta.x -40) calls Move(0.05);
                // the sign is flipped so leftward drags increase the position.
                ViewModel.Move(-args.delta.x / _width);
                return;
            }

            // The scroller gets the vertical motion only, through scrollDelta with x zeroed and y
            // negated.
            args.scrollDelta = new Vector2(0, -args.delta.y);
            _enemyClansScroller.OnDrag(args);
        }

        private void OnRewardClicked()
        {
            // Opens the final reward dialog through the GUI manager.
            Use<IGuiManager>().ShowDialog<ClanHeadhuntingFinalRewardView>(true, false);
        }
    }
}
