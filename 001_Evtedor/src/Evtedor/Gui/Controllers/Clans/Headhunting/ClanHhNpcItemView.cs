/*
 * Shows one headhunting enemy base as a list row: the view model reads everything for its base
 * index from the headhunting model, and the view copies each value onto its widgets through a
 * bound property. The view model registers a one-second tick when its container is set, and
 * removes it on dispose or once the event stops being active. Each tick refreshes the reset
 * countdown and speedup cost, or asks the server for fresh data when the search time has run out.
 * Button clicks go to the view model, which checks the base state; on failure it stores a
 * localized message and raises ShowShowAlert so the view pops an alert. Reset and speedup open
 * scenarios seeded with a child view model that carries the base index.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Elravan.Locale;
using Elravan.Log;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
	[Resource("Gui/ClanHeadhunting/ClanHhNpcItem")]
	public class ClanHhNpcItemView : GuiView<ClanHhNpcItemViewModel>
	{
		/// <summary>
		/// Widgets that are filled from the bound properties below; the sprite arrays are indexed
		/// by league and division values.
		/// </summary>
		[SerializeField] private Text _name;
		[SerializeField] private Text _level;
		[SerializeField] private Text _points;
		[SerializeField] private Image _league;
		[SerializeField] private Image _division;
		[SerializeField] private Text _resetBtnValue;
		[SerializeField] private Text _speedupBtnValue;
		[SerializeField] private SpecialButton _resetBtn;
		[SerializeField] private SpecialButton _attackBtn;
		[SerializeField] private SpecialButton _speedupBtn;
		[SerializeField] private GameObject _attackStateBlock;
		[SerializeField] private GameObject _resetStateBlock;
		[SerializeField] private PriceElement _timer;
		[SerializeField] private Sprite[] _leagueIcons;
		[SerializeField] private Sprite[] _divisionIcons;

		/// <summary>
		/// The item's root as a RectTransform, so a parent list can position it; this is null if
		/// the root is a plain Transform.
		/// </summary>
		public RectTransform Rect
		{
			get { return transform as RectTransform; }
		}

		public override void OnCreate()
		{
			base.OnCreate();

			// Each button forwards its click to a handler below, and the handler defers to the
			// view model.
			_resetBtn.onClick.AddListener(OnResetBtnClick);
			_attackBtn.onClick.AddListener(OnAttackBtnClick);
			_speedupBtn.onClick.AddListener(OnSpeedupBtnClick);
		}

		private bool _currentAttackState;

		/// <summary>
		/// Shows the attack block while the base can be attacked or is already in battle.
		/// </summary>
		private bool AttackState
		{
			get { return _currentAttackState; }
			set
			{
				_currentAttackState = value;
				_attackStateBlock.SetActive(value);
			}
		}

		private bool _currentResetState;

		private bool ResetState
		{
			get { return _currentResetState; }
			set
			{
				_currentResetState = value;
				_resetStateBlock.SetActive(value);
			}
		}

		private bool _currentAttackAvailable;

		/// <summary>
		/// An unavailable attack button is desaturated, locked and has its component disabled, so
		/// it can no longer be clicked.
		/// </summary>
		private bool AttackAvailable
		{
			get { return _currentAttackAvailable; }
			set
			{
				_currentAttackAvailable = value;
				GuiEffect.DesaturateEnable(!value, _attackBtn.gameObject, this);

				_attackBtn.Lock(!value, this);
				_attackBtn.enabled = value;
			}
		}

		private bool _currentSpeedupAvailable;

		private bool SpeedupAvailable
		{
			get { return _currentSpeedupAvailable; }
			set
			{
				_currentSpeedupAvailable = value;
				GuiEffect.DesaturateEnable(!value, _speedupBtn.gameObject, this);

				_speedupBtn.Lock(!value, this);
				_speedupBtn.enabled = value;
			}
		}

		private bool _currentResetAvailable;

		/// <summary>
		/// Only desaturates the reset button: it stays clickable, so OnResetBtnClick can still show
		/// the reason as an alert.
		/// </summary>
		private bool ResetAvailable
		{
			get { return _currentResetAvailable; }
			set
			{
				_currentResetAvailable = value;
				GuiEffect.DesaturateEnable(!value, _resetBtn.gameObject, this);
			}
		}

		private string _currentPlayerName;

		private string PlayerName
		{
			get { return _currentPlayerName; }
			set
			{
				_currentPlayerName = value;
				_name.text = value;
			}
		}

		private int _currentLeague;

		/// <summary>
		/// Every three league values share one icon, for example league 7 gives 7/3 = 2, so the
		/// third sprite is used. An index past the array logs an error, keeps the old sprite and
		/// still resizes it.
		/// </summary>
		private int League
		{
			get { return _currentLeague; }
			set
			{
				_currentLeague = value;
				var division = value/3;
				if (division < _leagueIcons.Length)
				{
					_league.sprite = _leagueIcons[division];
				}
				else
				{
					Tracer.LogError("image not found for league: " + value, TagType.GuiView);
				}
				_league.SetNativeSize();
			}
		}

		private int _currentDivision;

		/// <summary>
		/// Uses value % 3, so 7 gives sprite index 1; the error branch is reached only when fewer
		/// than three division icons are assigned.
		/// </summary>
		private int Division
		{
			get { return _currentDivision; }
			set
			{
				_currentDivision = value;
				var division = value%3;
				if (division < _divisionIcons.Length)
				{
					_division.sprite = _divisionIcons[division];
				}
				else
				{
					Tracer.LogError("image not found for division: " + value, TagType.GuiView);
				}
				_division.SetNativeSize();
			}
		}

		private int _currentLevel;

		/// <summary>
		/// The model level is zero-based, so 0 is shown as "1".
		/// </summary>
		private int Level
		{
			get { return _currentLevel; }
			set
			{
				_currentLevel = value;
				_level.text = (value + 1).ToString();
			}
		}

		private int _currentPoints;

		private int Points
		{
			get { return _currentPoints; }
			set
			{
				_currentPoints = value;
				_points.text = Formatter.SplitNumber(value);
			}
		}

		private int _currentResetValue;

		private int ResetValue
		{
			get { return _currentResetValue; }
			set
			{
				_currentResetValue = value;
				_resetBtnValue.text = Formatter.SplitNumber(value);
			}
		}

		private int _currentSpeedupValue;

		private int SpeedupValue
		{
			get { return _currentSpeedupValue; }
			set
			{
				_currentSpeedupValue = value;
				_speedupBtnValue.text = Formatter.SplitNumber(value);
			}
		}

		private long _currentResetTimer;

		/// <summary>
		/// Zero or negative times leave the last rendered countdown text in place.
		/// </summary>
		private long ResetTimer
		{
			get { return _currentResetTimer; }
			set
			{
				_currentResetTimer = value;
				if (value > 0)
				{
					_timer.Init(null, Converter.MsToFormatedString(value));
				}
			}
		}

		private void OnResetBtnClick()
		{
			// The scenario starts only after the view model's checks pass; a failed check has
			// already raised its alert.
			if (ViewModel.OnResetBtnClick())
			{
				// The property getter runs here and builds a new child view model that carries
				// this row's base index.
				Use<IScenarioService>().StartScenario<ClanHHResetEnemyScenario>(ViewModel.CreateResetScearioVM);
			}
		}

		private void OnAttackBtnClick()
		{
			ViewModel.OnAttackBtnClick();
		}

		private void OnSpeedupBtnClick()
		{
			// Unlike reset, this starts the speedup scenario without first asking the view model
			// to validate.
			Use<IScenarioService>().StartScenario<ClanHHResetEnemySpeedUpScenario>(ViewModel.CreateSpeedUpScearioVM);
		}

		private bool _currentShowResetButton;

		private bool ShowResetButton
		{
			get { return _currentShowResetButton; }
			set
			{
				_currentShowResetButton = value;
				_resetBtn.gameObject.SetActive(value);
			}
		}

		private string _currentAlert;

		/// <summary>
		/// A null message shows nothing, so the row shows no alert before any message has been set.
		/// </summary>
		private string ShowShowAlert
		{
			get { return _currentAlert; }
			set
			{
				_currentAlert = value;
				if (value != null)
				{
					Use<IGuiManager>().ShowAlert(value);
				}
			}
		}

		/// <summary>
		/// Each pair links a view setter to the view model property of the same name; the setters
		/// above turn the values into widget changes.
		/// </summary>
		protected override void PrepareBindings()
		{
			Bind(() => AttackState, vm => vm.AttackState);
			Bind(() => ResetState, vm => vm.ResetState);

			Bind(() => PlayerName, vm => vm.PlayerName);
			Bind(() => League, vm => vm.League);
			Bind(() => Division, vm => vm.Division);
			Bind(() => Level, vm => vm.Level);
			Bind(() => Points, vm => vm.Points);

			Bind(() => ResetValue, vm => vm.ResetValue);
			Bind(() => SpeedupValue, vm => vm.SpeedupValue);
			Bind(() => ResetTimer, vm => vm.ResetTimer);

			Bind(() => ShowResetButton, vm => vm.ShowResetButton);
			Bind(() => ShowShowAlert, vm => vm.ShowShowAlert);

			Bind(() => AttackAvailable, vm => vm.AttackAvailable);
			Bind(() => SpeedupAvailable, vm => vm.SpeedupAvailable);
			Bind(() => ResetAvailable, vm => vm.ResetAvailable);
		}
	}

	public class ClanHhNpcItemViewModel : ViewModelBase
	{
		/// <summary>
		/// Index of the headhunting base this row shows; every model query below is keyed by it.
		/// </summary>
		private int _baseIndex;

		private string _alertMessage;

		private Elravan.Common.ITickEvent _tickEvent;

		public ClanHhNpcItemViewModel(IViewModelFactory factory) : base(factory)
		{
		}

		/// <summary>
		/// Each read creates a new child view model and does not cache it.
		/// </summary>
		public ClanHHResetEnemyScenarioVM CreateResetScearioVM
		{
			get
			{
				var retVM = CreateChildViewModel<ClanHHResetEnemyScenarioVM>();
				retVM.EnemyBaseIndex = _baseIndex;
				return retVM;
			}
		}

		public ClanHHResetEnemySpeedUpScenarioVM CreateSpeedUpScearioVM
		{
			get
			{
				var retVM = CreateChildViewModel<ClanHHResetEnemySpeedUpScenarioVM>();
				retVM.EnemyBaseIndex = _baseIndex;
				return retVM;
			}
		}

		public override void OnContainerSet()
		{
			base.OnContainerSet();
			// Polls once per second so the countdown and the expiry check stay current.
			_tickEvent = Use<ITickingService>().Local.AddPeriodical(1000, true, UpdateTimer);
		}

		/// <summary>
		/// The tick is removed before base disposal, so UpdateTimer is not called again after
		/// disposal.
		/// </summary>
		protected override void OnDispose()
		{
			RemoveTickEvent();
			base.OnDispose();
		}

		private void RemoveTickEvent()
		{
			if (_tickEvent != null)
			{
				Use<ITickingService>().Local.Remove(_tickEvent);
				_tickEvent = null;
			}
		}

		/// <summary>
		/// Setting the index runs UpdateTimer at once, so the row does not wait for the first tick.
		/// </summary>
		public int BaseIdex
		{
			get { return _baseIndex; }
			set
			{
				_baseIndex = value;
				UpdateTimer();
			}
		}

		public bool AttackState
		{
			get { return DataCenter.HeadhuntingModel.IsMapAvailableForActions(_baseIndex) || DataCenter.HeadhuntingModel.IsMapInBattle(_baseIndex); }
		}

		public bool ResetState
		{
			get { return DataCenter.HeadhuntingModel.IsMapAvailableForSpeedup(_baseIndex); }
		}

		public string PlayerName
		{
			get { return DataCenter.HeadhuntingModel.GetPlayerNameByMapIndex(_baseIndex); }
		}

		public int League
		{
			get { return DataCenter.HeadhuntingModel.GetMapLeagueByIndex(_baseIndex); }
		}

		public int Division
		{
			get { return DataCenter.HeadhuntingModel.GetMapDivisionByIndex(_baseIndex); }
		}

		public int Level
		{
			get { return DataCenter.HeadhuntingModel.GetMapLevelByIndex(_baseIndex); }
		}

		public int Points
		{
			get { return DataCenter.HeadhuntingModel.GetMapPointsByIndex(_baseIndex); }
		}

		public int ResetValue
		{
			get { return DataCenter.HeadhuntingModel.GetResetBaseCost(); }
		}

		public int SpeedupValue
		{
			get { return DataCenter.HeadhuntingModel.GetCurrentSpeedupValue(_baseIndex); }
		}

		public long ResetTimer
		{
			get { return DataCenter.HeadhuntingModel.GetCurrentResetTime(_baseIndex); }
		}

		/// <summary>
		/// False when the player has no clan or is missing from the member list. Otherwise it needs
		/// a role that can edit carrier items, and the player must also be taking part in the
		/// event.
		/// </summary>
		public bool ShowResetButton
		{
			get
			{
				bool isManagerOrCommander = false;
				lanvetor.evtedor.clanData.ClanMember clanMember;
				if (Logic.Clan != null && Logic.Clan.members.TryGetValue(Logic.Data.self.userId, out clanMember))
				{
					isManagerOrCommander = Clan.ClanMemberRole.Create(clanMember).CanEditCarrierItems();
				}
				return isManagerOrCommander && DataCenter.HeadhuntingModel.IsUserParticipateInEvent();
			}
		}

		/// <summary>
		/// Attacking stays possible with no attacks left as long as more can be bought.
		/// </summary>
		public bool AttackAvailable
		{
			get { return DataCenter.HeadhuntingModel.AttacksCount() > 0 || DataCenter.HeadhuntingModel.CanByAttacks(); }
		}

		public bool SpeedupAvailable
		{
			get { return DataCenter.HeadhuntingModel.IsUserParticipateInEvent(); }
		}

		public bool ResetAvailable
		{
			get { return Logic.Clan.map != null && DataCenter.HeadhuntingModel.IsBeseResetAvailable(); }
		}

		/// <summary>
		/// Stops ticking for good once the event is inactive. Only a base in the speedup state is
		/// checked: past its search end time the client fetches fresh headhunting data, and before
		/// it only the countdown and cost are refreshed.
		/// </summary>
		public void UpdateTimer()
		{
			if (!DataCenter.HeadhuntingModel.IsActive(Logic.Clan))
			{
				RemoveTickEvent();
				return;
			}
			if (ResetState)
			{
				var currentTime = Logic.TimeProvider.GetTime();
				var endTime = (double)DataCenter.HeadhuntingModel.GetMapSearchingEndTimeByIndex(_baseIndex);
				if (currentTime >= endTime)
				{
					// The callback may come after the row is gone, so a disposed model raises no
					// changes.
					Logic.ServerCommands.UpdateClanHeadhunting(() =>
					{
						if(IsDisposed)
						{
							return;
						}
						PropertyChanged(() => AttackState);
						PropertyChanged(() => ResetState);
					});
				}
				else
				{
					PropertyChanged(() => ResetTimer);
					PropertyChanged(() => SpeedupValue);
				}
			}
		}

		/// <summary>
		/// A base not available for actions gets the in-battle message. When no attacks are left
		/// and none can be bought, the alert depends on whether the map has a workshop item;
		/// otherwise it opens the battle preview.
		/// </summary>
		public void OnAttackBtnClick()
		{
			if (DataCenter.HeadhuntingModel.IsMapAvailableForActions(_baseIndex))
			{
				if (DataCenter.HeadhuntingModel.AttacksCount() == 0 && DataCenter.HeadhuntingModel.BuyableAttacksCount() == 0)
				{
					if (!DataCenter.MapModel.IsMapItemExist<Models.WorkshopModel>())
					{
						_alertMessage = Locale.TryGet("clan_hh_build_black_market");
					}
					else
					{
						_alertMessage = Locale.TryGet("clan_hh_no_buyable_attacks");
					}
					PropertyChanged(() => ShowShowAlert);
				}
				else
				{
					DataCenter.HeadhuntingModel.GotoBattlePreview(_baseIndex);
				}
			}
			else
			{
				_alertMessage = Locale.TryGet("clan_hh_base_already_in_battle");
				PropertyChanged(() => ShowShowAlert);
			}
		}

		/// <summary>
		/// Checks run in order: clan base built, reset allowed, base available for actions. The
		/// first failure sets its message, raises the alert and returns false, so the view does not
		/// start the scenario.
		/// </summary>
		public bool OnResetBtnClick()
		{
			if (Logic.Clan.map == null)
			{
				_alertMessage = Locale.TryGet("clan_hh_bese_not_builded");
				PropertyChanged(() => ShowShowAlert);
				return false;
			}

			if (!DataCenter.HeadhuntingModel.IsBeseResetAvailable())
			{
				_alertMessage = Locale.TryGet("clan_hh_base_not_available_to_reset");
				PropertyChanged(() => ShowShowAlert);
				return false;
			}

			if (!DataCenter.HeadhuntingModel.IsMapAvailableForActions(_baseIndex))
			{
				_alertMessage = Locale.TryGet("clan_hh_base_state_not_valid");
				PropertyChanged(() => ShowShowAlert);
				return false;
			}

			return true;
		}

		public bool OnSpeedupBtnClick()
		{
			if (!DataCenter.HeadhuntingModel.IsMapAvailableForSpeedup(_baseIndex))
			{
				_alertMessage = Locale.TryGet("clan_hh_base_state_not_valid");
				PropertyChanged(() => ShowShowAlert);
			}
			return true;
		}

		/// <summary>
		/// Read by the view's alert binding after each PropertyChanged for it; the value stays set
		/// between alerts.
		/// </summary>
		public string ShowShowAlert
		{
			get { return _alertMessage; }
		}
	}
}
