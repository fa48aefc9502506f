/*
 * Runs the task list panel. Init wires up the missions, advice, free chest and daily rewards
 * mediators and subscribes to inbox message changes. OnOpen and OnClose bracket each showing of
 * the panel: they turn scrolling and an outside-touch handler on or off, and that handler asks the
 * main screen to close the tasks. UpdateCount adds pending missions, free chest items and new
 * inbox messages to drive the badge counter and a glow material on the open button. Dispose, which
 * OnDestroy also calls, removes the touch and inbox handlers.
 */
using System;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Models;
using Evtedor.Gui.Controllers.Inbox;
using Evtedor.Utils.GuiEffect;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class TaskListMediator : MonoBehaviour, IDisposable
    {
        [SerializeField] private ScrollRect _scroll;
        [SerializeField] private MissionsMediator _missions;
        [SerializeField] private AdviceMediator _advice;
        [SerializeField] private FreeChestMediator _freeChest;
        [SerializeField] private DailyRewardsMediator _dailyRewards;
        [SerializeField] private Counter _counter;
        [SerializeField] private Image _openButton;
        [SerializeField] private ToggleGroup _toggles;
        [SerializeField] private Button _inboxButton;
        [SerializeField] private StretchCounter _inboxCounter;

        private TouchOutsideHandler _touchOutsideHandler;
        private ScreenMain _screenMain;
        private IGuiManager _guiManager;
        private IDataCenter _dataCenter;
        private ISharedLogic _logic;

        public void Init(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager, ScreenMain screenMain)
        {
            // Scrolling stays off until OnOpen.
            _scroll.enabled = false;
            // Puts the free chest into its closed state, as OnClose does.
            _freeChest.OnClose();

            _screenMain = screenMain;
            _guiManager = guiManager;
            _logic = logic;
            _dataCenter = dataCenter;

            _missions.Init(_dataCenter, _logic, _guiManager, this);
            _advice.Init(_dataCenter, _logic, _guiManager);
            _freeChest.Init(_logic, _guiManager, this);
            _dailyRewards.Init(_logic, _guiManager);

            UpdateInbox();

            // Removing before adding keeps a single subscription when Init runs more than once.
            _dataCenter.InboxModel.OnMessagesChanged -= OnInboxMessagesChanged;
            _dataCenter.InboxModel.OnMessagesChanged += OnInboxMessagesChanged;
        }

        public void OnClose()
        {
            // Closing marks missions as seen and turns off the advice highlight.
            _dataCenter.Missions.TryMarkMissionsAsSeen();
            HiglightAdvice(false);

            if (_touchOutsideHandler != null)
            {
                _touchOutsideHandler.enabled = false;
            }

            _scroll.enabled = false;
            _freeChest.OnClose();
            _missions.OnClose();

            // Every active toggle is switched off, so the panel reopens with none selected.
            foreach (var toggle in _toggles.ActiveToggles())
            {
                toggle.isOn = false;
            }
        }

        public void OnOpen()
        {
            // OnOpen can run before Start, so the handler is created here when needed.
            if (_touchOutsideHandler == null)
            {
                AddTouchOutsideHandler();
            }

            if (_touchOutsideHandler != null)
            {
                _touchOutsideHandler.enabled = true;
            }

            _scroll.StopMovement();
            // Stops leftover inertia, then resets the view to normalized (1, 1), which is the top
            // on the vertical axis.
            _scroll.normalizedPosition = Vector2.one;                       
            _scroll.enabled = true;

            _freeChest.OnOpen();
            MarkSeen();
            _missions.OnOpen();
            UpdateCount();
        }

        public void TryShowMissionByQuestId(string questId)
        {
            _missions.TryShowMissionTooltipByQuestId(questId);
        }

        public void HighlightEventMission()
        {
            _missions.HighlightEventMission(); 
            _scroll.content.anchoredPosition = new Vector2(_scroll.content.anchoredPosition.x, 0);
        }

        public void HiglightAdvice(bool on)
        {
            _advice.Higlight(on);
        }

        public void MarkSeen()
        {
            _missions.MarkSeen();
        }

        private void Start()
        {
            AddTouchOutsideHandler();
        }

        private void AddTouchOutsideHandler()
        {
            // The callback, host and disabled state are set only when the component is added here.
            _touchOutsideHandler = gameObject.GetComponent<TouchOutsideHandler>();
            if (_touchOutsideHandler == null)
            {
                _touchOutsideHandler = gameObject.AddComponent<TouchOutsideHandler>();
                _touchOutsideHandler.OnPointerOutsideClick += OnPointerOutside;
                _touchOutsideHandler.AddHost(gameObject);
                _touchOutsideHandler.enabled = false;
            }
        }

        private void OnPointerOutside(GameObject p)
        {
            if (_screenMain != null)
            {
                _screenMain.CloseTasks();
            }
        }

        public void UpdateCount()
        {
            int count = _missions.GetCount() + _freeChest.GetCount() + _dataCenter.InboxModel.GetNewCount();

            _counter.SetValue(count);

            Material m = null;
            if ((count > 0) && !Counter.HideAllCounters)
            {
                // The glow material is loaded each time the count is positive, unless counters are
                // hidden globally; a null material restores the default look.
                m = Resources.Load<Material>("Materials/TutorialButtonGlow");
            }
            _openButton.material = m;
        }

        public void Dispose()
        {
            if (_touchOutsideHandler != null)
            {
                _touchOutsideHandler.OnPointerOutsideClick -= OnPointerOutside;
            }
            _touchOutsideHandler = null;
            _screenMain = null;
            _freeChest.Dispose();
            // Covers Dispose before Init, while _dataCenter is still unset.
            if (_dataCenter != null && _dataCenter.InboxModel != null)
            {
                _dataCenter.InboxModel.OnMessagesChanged -= OnInboxMessagesChanged;
            }
        }

        public void OnInbox()
        {
            _guiManager.ShowDialog<InboxWindow>().Init();
        }

        public void OnSettings()
        {
            _guiManager.ShowDialog<OptionsDialog>().Init();
        }

        public void UpdateInbox()
        {
            _inboxButton.interactable = _dataCenter.InboxModel.HasMessages();
            // The inbox button is desaturated while it has no messages.
            GuiEffect.DesaturateEnable(!_inboxButton.interactable, _inboxButton.gameObject, this);
            _inboxCounter.SetValue(_dataCenter.InboxModel.GetNewCount());
            UpdateCount();
        }

        /// <summary>
        /// An inbox change also refreshes the main screen's gift state, as well as the inbox button
        /// and the total count.
        /// </summary>
        protected void OnInboxMessagesChanged()
        {
            if (_screenMain != null)
            {
                _screenMain.UpdateGift();
            }
            UpdateInbox();
        }

        private void OnDestroy()
        {
            Dispose();
        }
    }
}
