/*
 * Shows the free chest slot and switches it between a ready look (ready sprites, glow material,
 * chest icon) and a countdown look (original sprites, running timer text). The public Init
 * subscribes to replacement of the regular free chest data and to its time changes. Every such
 * event leads to the private Init, which rebuilds the item, makes the task list recount and resets
 * the tooltip and toggle. In countdown state a global tick scheduled for the next chest time calls
 * Init again, so the slot turns ready without any outside event. Dispose drops that tick and the
 * data handlers.
 */
using System;
using Elravan.Common;
using Elravan.Gui;
using Locale = Elravan.Locale;
using Evtedor.Services.ViewServices;
using Elravan.Resources;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Gui.Controllers.NpcChain;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class FreeChestMediator : MonoBehaviour, IDisposable
	{
		[SerializeField]
		private Image _title;
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Image _content;
		[SerializeField]
		private GameObject _countdownContainer;
		[SerializeField]
		private Text _countdownText;
		[SerializeField]
		private Image _countdownChestImage;
		[SerializeField]
		private GameObject _readyContainer;
		[SerializeField]
		private Image _readyChestImage;
		[SerializeField]
		private Sprite _readyTitleSprite;
		[SerializeField]
		private Sprite _readyContentSprite;
		[SerializeField]
		private FreeChestTooltip _tooltip;
		[SerializeField]
		private Toggle _toggle;
		[SerializeField]
		private Material _rewardGlowMaterial;

		/// <summary>
		/// Captured in Awake before any state change, so InitCountdown can put back the look that
		/// InitReady replaced.
		/// </summary>
		private Sprite _originalTitleSprite;
		private Sprite _originalContentSprite;

		private ISharedLogic _logic;
		private IGuiManager _guiManager;
		private TaskListMediator _taskList;

		/// <summary>
		/// Handle of the pending countdown tick. InitCountdown sets it and DisposeChestTick clears
		/// it, so GetCount and the single-tick rule both depend on it.
		/// </summary>
		private ITickEvent _freeChestTick;
		/// <summary>
		/// Stays null until the first InitCountdown, and until then Update does nothing.
		/// </summary>
		private long? _nextChestTime;
		private string _countdownString;
		private string _chestDefId;

		public FreeChestMediator()
		{}

		private void Awake()
		{
			_originalTitleSprite = _title.sprite;
			_originalContentSprite = _content.sprite;
		}

		private void Update()
		{
			if (!_nextChestTime.HasValue)
				return;
			// Remaining milliseconds. For example, a next time of 1,000,000 at a now of 940,000
			// gives 60,000, which Converter then formats into the countdown string.
			var restTimeMs = _nextChestTime.Value - _logic.TimeProvider.GetTime();
			// The format comes from Init, and the text is left unchanged while it is null.
			if (_countdownString != null)
				_countdownText.text = String.Format(_countdownString, Converter.MsToFormatedString(restTimeMs));
		}

		public void Init(ISharedLogic logic, IGuiManager guiManager, TaskListMediator taskList)
		{
			_logic = logic;
			_guiManager = guiManager;
			_taskList = taskList;
			_countdownString = Locale.Locale.TryGet("free_chest_countdown");
			// Removing the handler before adding it keeps a single subscription when Init runs
			// more than once. The regular object may be null, so this is guarded, while the
			// container event is always attached.
			if (_logic.Data.self.freeChest.regular != null)
			{
				_logic.Data.self.freeChest.regular.timeChanged -= OnFreeChestTimeChanged;
				_logic.Data.self.freeChest.regular.timeChanged += OnFreeChestTimeChanged;
			}
			_logic.Data.self.freeChest.regularChanged -= OnFreeChestChanged;
			_logic.Data.self.freeChest.regularChanged += OnFreeChestChanged;
			Init();
		}

		public void OnOpen()
		{
			_countdownText.enabled = true;
		}

		public void OnClose()
		{
			_countdownText.enabled = false;
		}

		private void OnFreeChestTimeChanged(double a)
		{
			Init();
		}

		/// <summary>
		/// When the regular object is replaced, the time handler is attached to the current one
		/// before the slot is rebuilt.
		/// </summary>
		private void OnFreeChestChanged(FreeChestData_regular regular)
		{
			if (regular != null)
			{
				_logic.Data.self.freeChest.regular.timeChanged -= OnFreeChestTimeChanged;
				_logic.Data.self.freeChest.regular.timeChanged += OnFreeChestTimeChanged;
			}
			Init();
		}

		/// <summary>
		/// Runs after every data change and tick. InitItem settles the tick state first, so
		/// UpdateCount and the tooltip see the new state.
		/// </summary>
		private void Init()
		{
			InitItem();
			_taskList.UpdateCount();
            _tooltip.Init(_logic, transform);
            _toggle.isOn = false;
		}

		private void InitItem()
		{
			_titleText.text = Locale.Locale.TryGet("free_chest_title");

			var nowTime = _logic.TimeProvider.GetTime();

			// Falls back to index 0 and a claim count of 0 when there is no free chest data or no
			// regular entry.
			var idx = _logic.Data.self.freeChest != null && _logic.Data.self.freeChest.regular != null ? _logic.Data.self.freeChest.regular.idx : 0;
			var claimCount = _logic.Data.self.freeChest != null && _logic.Data.self.freeChest.regular != null ? _logic.Data.self.freeChest.regular.claimCount ?? 0 : 0;
			var chestDef = _logic.Queries.GetRegularChestReward(idx);
			// The counter title is used only when the daily timeout allows more than one claim.
			// For example, claimCount 1 and a daily count of 3 are passed to the counter format.
			if (chestDef.timeoutType.daily != null && chestDef.timeoutType.daily.count > 1)
				_titleText.text = Locale.Locale.TryGet("free_chest_title_counter", claimCount, chestDef.timeoutType.daily.count);

			var chestId = _logic.Queries.GetFreeChestId();
			var nextChestTime = (long)_logic.Queries.GetFreeChestTime();

			// Strict comparison, so a now equal to the next chest time still takes the countdown
			// branch.
			if (nowTime > nextChestTime)
				InitReady(chestId);
			else
				InitCountdown(chestId, nextChestTime);
		}

		private void InitReady(string chestId)
		{
			// Cancels any countdown tick, so a slot in ready state has none pending and GetCount
			// returns 1.
			DisposeChestTick();

			_chestDefId = chestId;

			_readyContainer.SetActive(true);
			_countdownContainer.SetActive(false);

			_title.sprite = _readyTitleSprite;
			_content.sprite = _readyContentSprite;
			// The glow material is applied only in ready state. InitCountdown resets it to null.
			_content.material = _rewardGlowMaterial;

			// Reads .Asset directly instead of using the asynchronous callback that
			// FreeChestPanelItem uses.
			_readyChestImage.sprite = ResourceStorage.Instance.Get<Sprite>(_logic.Defs.chests[chestId].icon).Asset;
		}

		private void InitCountdown(string chestId, long nextChestTime)
		{
			DisposeChestTick();

			_readyContainer.SetActive(false);
			_countdownContainer.SetActive(true);

			_title.sprite = _originalTitleSprite;
			_content.sprite = _originalContentSprite;
			_content.material = null;

			_countdownChestImage.sprite = ResourceStorage.Instance.Get<Sprite>(_logic.Defs.chests[chestId].icon).Asset;

			// Makes Init run again at the next chest time, so the slot re-evaluates itself and can
			// become ready.
			_freeChestTick = _logic.GlobalTicks.AddAt(nextChestTime, Init);
            _nextChestTime = nextChestTime;
		}

		private void DisposeChestTick()
		{
			if (_freeChestTick == null)
				return;
			_freeChestTick.Dispose();
			_freeChestTick = null;
		}

		/// <summary>
		/// Opens the premium market with the chest id recorded by the last InitReady. That id stays
		/// null if the slot was never ready.
		/// </summary>
		public void GetChest()
		{
			var screen = _guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen); 
			screen.Init(MarketType.Premium, _chestDefId);
		}

		/// <summary>
		/// Driven by the toggle. Init resets the toggle to off after each rebuild.
		/// </summary>
		public void ToggleHandler(bool on)
		{
			if (on)
				_tooltip.Show(_content.transform);
			else
				_tooltip.Hide();
		}

		/// <summary>
		/// Returns 1 in ready state, when no countdown tick is pending, and 0 while counting down.
		/// </summary>
		public int GetCount()
		{
			return _freeChestTick == null ? 1 : 0;
		}

		#region IDisposable implementation

		public void Dispose()
		{
			DisposeChestTick();
			// If Init never ran, there are no data handlers to remove.
			if (_logic == null)
				return;
			_logic.Data.self.freeChest.regularChanged -= OnFreeChestChanged;
			if (_logic.Data.self.freeChest.regular != null)
				_logic.Data.self.freeChest.regular.timeChanged -= OnFreeChestTimeChanged;
		}

		#endregion
	}
}
