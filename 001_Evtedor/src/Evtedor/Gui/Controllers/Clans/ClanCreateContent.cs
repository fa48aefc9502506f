/*
 * Drives a panel that either creates a new clan or edits the player's current one, choosing the
 * mode in Init by whether the shared logic holds a clan. Init must run first: it stores the clan,
 * logic, data center and GUI manager, wires field, dropdown and member events, and fills the
 * controls from the clan or from defaults with a random logo and the creation price. Edit handlers
 * feed UpdateButton, which enables the action button when a new name is long enough or when an
 * edit differs from the stored clan. OnUpdateClicked sends create or change requests through the
 * clan manager, and Dispose removes the listeners Init added.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.Tools;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Clans;
using Evtedor.Clan;
using Evtedor.Models;
using lanvetor;
using Elravan.Server;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Clans
{
	internal class ClanCreateContent : MonoBehaviour
	{
		[SerializeField]private Evtedor.Gui.Controllers.Elements.CustomInputField _nameField;
		[SerializeField]private Text _nameWarning;
		[SerializeField]private Text _typeLabel;
		[SerializeField]private DropdownList _typeDropdown;
		[SerializeField]private Text _levelLabel;
		[SerializeField]private Evtedor.Gui.Controllers.Elements.CustomInputField _levelField;
		[SerializeField]private Text _ratingLabel;
		[SerializeField]private Evtedor.Gui.Controllers.Elements.CustomInputField _ratingField;
		[SerializeField]private Text _logoHint;
		[SerializeField]private Text _descLabel;
		[SerializeField]private CustomInputField _descField;
		[SerializeField]private Button _updateButton;
		[SerializeField]private Text _buttonLabel;
		[SerializeField]private Button _logoButton;
		[SerializeField]private Text _price;
		[SerializeField]private GameObject _priceBlock;
		[SerializeField]private Image _priceIcon;
		[SerializeField]private ClanLogoRenderer _logoRenderer;
		[SerializeField]private SpritesMap _spritesMap;
		[SerializeField]private GameObject _leaveButton;
		[SerializeField]private Text _leaveText;
		[SerializeField]private Text _clanTitle;
		[SerializeField]private GameObject _nameTextBlock;
		[SerializeField]private GameObject _nameInputBlock;
		[SerializeField]private GameObject _skipWarsToggle;
		[SerializeField]private UnityEngine.UI.Image _skipWarsIcon;
		[SerializeField]private GameObject _skipHeadhuntingToggle;
		[SerializeField]private UnityEngine.UI.Image _skipHeadhuntingIcon;
		
		/// <summary>
		/// Current logo choice; InputChanged compares its ToInt value with the stored clan logo.
		/// </summary>
		private ClanLogo _logo;
		private ClanType _clanType;
		/// <summary>
		/// Running coroutine handles are kept so a newer edit can stop the pending one before
		/// starting another.
		/// </summary>
		private IEnumerator _levelTunedCoroutine;
		private IEnumerator _ratingTunedCoroutine;
		private IEnumerator _nameWarningCoroutine;
		private ClanDataBase _clan;
		private Evtedor.Services.ViewServices.IGuiManager _guiManager;
		private Evtedor.SharedLogic.ISharedLogic _logic;
		private Evtedor.Services.ModelServices.IDataCenter _dataCenter;
		/// <summary>
		/// Cached enabled state; because it starts true, SetButtonEnable applies the desaturation
		/// effect only once something first disables the button.
		/// </summary>
		private bool _buttonEnable = true;
		
		/// <summary>
		/// Checked against the trimmed name in create mode, both in UpdateButton and in
		/// OnUpdateClicked.
		/// </summary>
		private const Int32 _minClanNameChars = 4;
		
		private List<KeyValuePair<ClanType, string>> _clanTypes;
		private ClanPropertiesListener _clanPropertiesListener;

		/// <summary>
		/// Built lazily with localized labels; the list order sets the dropdown indexes (0 Opened,
		/// 1 Closed). Dispose clears it, and the next read rebuilds it.
		/// </summary>
		private List<KeyValuePair<ClanType, string>> ClanTypes
		{
			get 
			{
				if (_clanTypes == null)
				{
					_clanTypes = new List<KeyValuePair<ClanType, string>>
					{
						new KeyValuePair<ClanType, string>(ClanType.Opened, Locale.TryGet("clan_type_opened")),
						new KeyValuePair<ClanType, string>(ClanType.Closed, Locale.TryGet("clan_type_closed"))
					};
				}
				return _clanTypes;
			}
		}
		
		private ClanLogo Logo
		{
			// Assign through this setter rather than the field so the preview renderer is
			// re-initialised with the clan defs each time.
			set 
			{ 
				_logo = value;
				
				_logoRenderer.Init(_logo, _logic.Defs.clan, true);
			}
		}
		
		public void Init(ClanDataBase clan, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Services.ModelServices.IDataCenter dataCenter, Evtedor.Services.ViewServices.IGuiManager guiManager)
		{
			_clan = clan;
			_logic = logic;
			_dataCenter = dataCenter;
			_guiManager = guiManager;
			// The skip toggles are shown only in edit mode.
			_skipWarsToggle.SetActive(_logic.Clan != null);
			_skipHeadhuntingToggle.SetActive(_logic.Clan != null);
			
			_typeLabel.text = Locale.TryGet("clan_type");
			// Unsubscribing first keeps a repeated Init from attaching the same handler twice; the
			// same pattern is used for every event below.
			_typeDropdown.Select -=   OnTypeSelected;
			_typeDropdown.Select +=   OnTypeSelected;
			
			_levelLabel.text = Locale.TryGet("clan_level_restriction");
			_levelField.SetAllowedChars("[^0-9]");
			_levelField.Changed -= OnLevelChanged;
			_levelField.Changed += OnLevelChanged;
			_levelField.Placeholder = Locale.TryGet("clan_restriction_undefined");
			
			_logoHint.text = Locale.TryGet("clan_logo_hint");
			
			_ratingField.Placeholder = Locale.TryGet("clan_restriction_undefined");
			_ratingLabel.text = Locale.TryGet("clan_rating_restriction");
			_ratingField.SetAllowedChars("[^0-9]");
			_ratingField.Changed -= OnRatingChanged;
			_ratingField.Changed += OnRatingChanged;
			
			_descLabel.text = Locale.TryGet("clan_desc");
			
			if (_logic.Clan != null)
			{
				// Looks up the player's own entry in the member collection by user id.
				var member = _logic.Clan.members[_logic.Data.self.userId];
				var memberRole = ClanMemberRole.Create(member);
				var canEdit = true;
				canEdit = memberRole.CanEdit();	
				
				_logic.Clan.members[_logic.Data.self.userId].skipWarsStateChanged  -= OnSkipWarsChanged;
				_logic.Clan.members[_logic.Data.self.userId].skipWarsStateChanged  += OnSkipWarsChanged;
				
				_logic.Clan.members[_logic.Data.self.userId].skipHeadhuntingChanged  -= OnSkipHeadhuntingChanged;
				_logic.Clan.members[_logic.Data.self.userId].skipHeadhuntingChanged  += OnSkipHeadhuntingChanged;
				UpdateSkipWarsIcon();
				
				_nameField.Placeholder = _logic.Clan.name;
				_nameField.Enabled = false;
			
				// && binds tighter than ||, so an entry matches when it is Opened for an open clan
				// or Closed for a closed one; with both types in the list, exactly one matches.
				var clanType = ClanTypes.First(type => _logic.Clan.open && type.Key == ClanType.Opened || !_logic.Clan.open && type.Key == ClanType.Closed);
				_clanType = clanType.Key;
				_typeDropdown.Init(ClanTypes.Select(type => type.Value).ToList(), ClanTypes.IndexOf(clanType), false);
				
				_typeDropdown.Enabled = canEdit;
				_ratingField.Enabled = canEdit;
				_levelField.Enabled = canEdit;
				
				_descField.Text = _logic.Clan.description;
				_descField.Enabled = canEdit;
				// Description edits only re-check the button when the player may edit.
				if (canEdit )
				{
					_descField.Changed -= OnDescChanged;
					_descField.Changed += OnDescChanged;
				}
				
				// A zero restriction leaves the field empty so the "undefined" placeholder shows.
				if (_logic.Clan.minRating > 0)
				{
					_ratingField.Text = _logic.Clan.minRating.ToString();
				}
				
				if (_logic.Clan.minLevel > 0)
				{
					// The stored level is one lower than the displayed one: stored 9 shows "10".
					// InputChanged and OnUpdateClicked subtract 1 again, clamped at 0.
					_levelField.Text = (_logic.Clan.minLevel + 1).ToString();
				}
				
				Logo = (ClanLogo)_logic.Clan.logo;
				
				_buttonLabel.text = Locale.TryGet("clan_button_save_changes");
				
				_priceBlock.SetActive(false);
				_leaveButton.SetActive(true);
				
				_logoButton.enabled = canEdit;
				_logoHint.gameObject.SetActive(canEdit);
				// Players without edit rights get no save button at all.
				_updateButton.gameObject.SetActive(canEdit);
				
				// Leader text depends on whether other members would remain after leaving.
				if (canEdit && ClanMemberRole.Create(_logic.Clan.members[_logic.Data.self.userId].role).IsLeader)
				{
					_leaveText.text = Locale.TryGet(_logic.Clan.members.Count > 1 ? "clan_edit_leave_text_for_master" : "clan_edit_leave_text_for_master2");
				}
				else
				{
					_leaveText.text = Locale.TryGet("clan_edit_leave_text_for_servants");
				}
				
				// The title comes from the clan passed to Init, not from the shared logic.
				_clanTitle.text = _clan.name;
				
				_nameTextBlock.SetActive(true);
				_nameInputBlock.SetActive(false);
				
				// Re-runs UpdateButton when clan properties change elsewhere, so the save button
				// follows the current clan state.
				_clanPropertiesListener = new ClanPropertiesListener(_logic.Clan);
				_clanPropertiesListener.clanPropsChanged += UpdateButton;

				UpdateSkipHeadhuntingIcon ();
			}
			else
			{
				_nameField.Placeholder = Locale.TryGet("clan_name_placeholder");
				_nameField.Changed -= OnNameChanged;
				_nameField.Changed += OnNameChanged;
				
				_typeDropdown.Init(ClanTypes.Select(type => type.Value).ToList(), 0, false);
				
				var defs = _logic.Defs.clan;
				
				// Integer Random.Range excludes its upper bound, so each index lies in [0, length)
				// of its defs array.
				Logo = new ClanLogo((byte)UnityEngine.Random.Range(0, defs.fronts.Length), (byte)UnityEngine.Random.Range(0, defs.frontColors.Length), (byte)UnityEngine.Random.Range(0, defs.backs.Length), (byte)UnityEngine.Random.Range(0, defs.backColors.Length));
			
				_buttonLabel.text = Locale.TryGet("create_button");
				
				_priceBlock.SetActive(true);
				// Only the first resource pair of the creation cost is shown as the price.
				var cost = PlayerResources.Create(_logic.Defs.clan.creationCost).First(pair => true);
				_price.text =  Utils.Formatter.SplitNumber(cost.Value);
				_priceIcon.sprite = _spritesMap.GetSprite(cost.Key);
				
				_leaveButton.SetActive(false);
				
				_nameTextBlock.SetActive(false);
				_nameInputBlock.SetActive(true);
			}
			
			// Sets the initial button state for either mode.
			UpdateButton();
		}

		/// <summary>
		/// True when the member's parsed state is Participate or ParticipateNext. OnSkipWarsClicked
		/// sends this value, so a participating member requests a skip and a skipping member
		/// requests to participate. Needs a clan.
		/// </summary>
		private bool CheckClanWarsEnabled()
		{
			Evtedor.Clans.Data.ClanMemberData.SkipWarsState state = Evtedor.Clans.Data.ClanMemberData.ParseSkipWarsState(_logic.Clan.members[_logic.Data.self.userId].skipWarsState);
			return (state == Evtedor.Clans.Data.ClanMemberData.SkipWarsState.Participate || state == Evtedor.Clans.Data.ClanMemberData.SkipWarsState.ParticipateNext);
		}
		
		public void OnSkipWarsClicked()
		{
			// When the clan manager refuses the change, the click does nothing.
			if( _dataCenter.ClanManager.CheckCanChangeSkipWarState() )		
			{
				var task = _logic.ServerCommands.ChangeMemberSkipClanWarsValue(_logic.Data.self.userId, CheckClanWarsEnabled(), _logic.TimeProvider.GetTime());
				GuiManagerTools.ShowTaskBlockingOverlay (_guiManager, task);
			}
		}
		
		private void OnSkipWarsChanged(string state)
		{
			// The notified state string forms the locale key, e.g. "clan_war_" + state.
			_guiManager.ShowWarning (Locale.TryGet("clan_war_" + state));
			UpdateSkipWarsIcon();
		}
		
		private void UpdateSkipWarsIcon()
		{
			_skipWarsIcon.gameObject.SetActive (CheckClanWarsEnabled());
		}

		/// <summary>
		/// True only while the event is not active and the time lies in [startTime -
		/// initializationDuration, startTime). With start 1000 and duration 100, times 900 to 999
		/// return true and 1000 returns false.
		/// </summary>
		private bool IsHeadhuntingInitialization()
		{
			if (_dataCenter.HeadhuntingModel.IsActive (_logic.Clan))
				return false;
			
			var headhuntingDef = _logic.Defs.clanHeadhunting;
			var curTime = _logic.TimeProvider.GetTime ();

			return curTime >= headhuntingDef.startTime - headhuntingDef.initializationDuration && curTime < headhuntingDef.startTime;
		}

		/// <summary>
		/// Returns false with a locale key for the alert, or sends the request, shows a blocking
		/// overlay and returns true with an empty key.
		/// </summary>
		private bool TrySwitchHeadhuntingSkipState(out string errorLocale)
		{
			if (IsHeadhuntingInitialization()) 
			{
				errorLocale = "clan_headhunting_can_not_change_skip_state";
				return false;
			}

			var headhuntingModel = _dataCenter.HeadhuntingModel;
			// The requested value is the inverse of the model's current skip state.
			var newSuppression = !this.SkipHeadhuntingState;

			// Skipping is refused while an active event includes the user; un-skipping is blocked
			// only by the initialization window.
			if (newSuppression && headhuntingModel.IsActive(_logic.Clan) && headhuntingModel.IsUserParticipateInEvent()) 
			{
				errorLocale = "clan_headhunting_can_not_skip";
				return false;
			}
				
			var task = _logic.ServerCommands.ChangeClanHeadhuntingSkipState (_logic.Data.self.userId, newSuppression);
			GuiManagerTools.ShowTaskBlockingOverlay (_guiManager, task);

			errorLocale = string.Empty;
			return true;
		}

		public void OnSkipHeadhuntingClicked()
		{
			if (_logic.Clan == null)
				return;

			string locKey;

			if (!TrySwitchHeadhuntingSkipState (out locKey)) 
			{
				_guiManager.ShowAlert (Locale.TryGet(locKey));
			}
		}

		private void OnSkipHeadhuntingChanged(bool? skipped)
		{			
			// Only true maps to "disable"; both false and null map to "enable".
			var str = (skipped == true) ? "disable" : "enable";

			_guiManager.ShowWarning (Locale.TryGet("clan_headhunting_" + str));
			UpdateSkipHeadhuntingIcon ();
		}

		private void UpdateSkipHeadhuntingIcon()
		{
			// The icon shows while the player takes part, as the wars icon does.
			_skipHeadhuntingIcon.gameObject.SetActive (!this.SkipHeadhuntingState);
		}

		private bool SkipHeadhuntingState
		{
			get { return _dataCenter.HeadhuntingModel.SkipHeadhuntingState(); }
		}
		
		/// <summary>
		/// Returns the parsed number, or 0 for empty or unparsable text, since TryParse leaves res
		/// at 0 when it fails.
		/// </summary>
		private Int32 GetRestriction(string text)
		{
			var res = 0;
			
			if (!string.IsNullOrEmpty(text) && Int32.TryParse(text, out res))
			{
				return res;
			}
			
			return res;
		}
		
		public void OnNameClicked()
		{
			SetNameWarning(null);
		}

		private void OnNameChanged(string name)
		{
			// Leading spaces are removed as the user types; trailing ones are trimmed only on
			// submit.
			_nameField.Text = name.TrimStart(' ');
			UpdateButton();
		}

		private void OnDescChanged(string desc)
		{
			UpdateButton();
		}
		
		/// <summary>
		/// The clamp uses max + 1 because the field shows stored + 1: with a max of 50, typing 80
		/// shows "51", which is saved as 50. Values of 1 or less, including empty text, are not
		/// rewritten at once. Instead a coroutine clears them after two seconds if they are still
		/// that low, which gives the user time to type more digits.
		/// </summary>
		private void OnLevelChanged(string level)
		{
			if (_levelTunedCoroutine != null)
			{
				StopCoroutine(_levelTunedCoroutine);
			}
			
			var value = 0;
			Int32.TryParse(level, out value);
			
			var maxRestriction = _logic.Defs.clan.maxLevelRestriction;
			if (value > maxRestriction)
			{
				value = maxRestriction + 1;
			}
			
			if (value <= 1)
			{
				_levelTunedCoroutine = OnLevelTuned();
				StartCoroutine(_levelTunedCoroutine);
			}
			else
			{
				_levelField.Text = value.ToString();
			}
			
			// In create mode the button depends only on the name, so there is nothing to re-check
			// here.
			if (_logic.Clan != null)
			{
				UpdateButton();
			}
		}
		
		/// <summary>
		/// Rating is clamped to the max directly, with no display offset. Values below 1 are
		/// cleared after the delay rather than at once.
		/// </summary>
		private void OnRatingChanged(string rating)
		{
			if (_ratingTunedCoroutine != null)
			{
				StopCoroutine(_ratingTunedCoroutine);
			}
			
			var value = 0;
			Int32.TryParse(rating, out value);
			
			var maxRestriction = _logic.Defs.clan.maxRatingRestriction;
			if (value > maxRestriction)
			{
				value = maxRestriction;
			}
			
			if (value < 1)
			{
				_ratingTunedCoroutine = OnRatingTuned();
				StartCoroutine(_ratingTunedCoroutine);
			}
			else
			{
				_ratingField.Text = value.ToString();
			}
			
			if (_logic.Clan != null)
			{
				UpdateButton();
			}
		}
		
		private IEnumerator OnLevelTuned()
		{
			// The field is read again after the wait, so a value above 1 typed in the meantime is
			// kept.
			yield return new WaitForSeconds(2);
			
			var value = 0;
			Int32.TryParse(_levelField.Text, out value);
			if (value <= 1)
			{
				_levelField.Text = string.Empty;
			}
		}
		
		private IEnumerator OnRatingTuned()
		{
			yield return new WaitForSeconds(2);
			
			var value = 0;
			Int32.TryParse(_ratingField.Text, out value);
			if (value <= 1)
			{
				_ratingField.Text = string.Empty;
			}
		}
		
		/// <summary>
		/// A negative index is ignored and an index past the list is only logged, leaving the
		/// previous type. The dropdown list is hidden in every case.
		/// </summary>
		private void OnTypeSelected(Int32 typeIndex)
		{
			if (typeIndex >= 0)
			{
				if (typeIndex < ClanTypes.Count)
				{
					_clanType = ClanTypes[typeIndex].Key;
				}
				else
				{
					Elravan.Log.Tracer.LogError(string.Format("typeIndex {0} is out of bounds of alliance type list", typeIndex));
				}
			}
			
			if (_logic.Clan != null)
			{
				UpdateButton();
			}
			
			_typeDropdown.TryHideDropdownList();
		}
		
		/// <summary>
		/// Each click opens a new dialog seeded with the current logo; its Done callback stores the
		/// chosen logo and re-checks the button.
		/// </summary>
		public void OnLogoClicked()
		{
			var logoDialog = _guiManager.ShowDialog<ClanLogoDialog>();
			logoDialog.Init(_logo);
			logoDialog.Done += (ClanLogo logo) =>
			{
				Logo = logo;
				UpdateButton();
			};
		}
		
		private void UpdateButton()
		{
			// Unity overloads == so a destroyed component compares equal to null; this guards
			// callbacks that arrive after the panel is gone.
			if (this == null || _updateButton == null|| _buttonLabel == null || _nameField == null)
			{
				return;
			}
			
			if (_logic.Clan == null)
			{
				// Normalises null text to empty so Length below is safe.
				var name = string.IsNullOrEmpty(_nameField.Text) ? string.Empty : _nameField.Text;
				_nameField.Text = name;
				
				SetButtonEnable(_nameField.Text.Length >= _minClanNameChars);
			}
			else
			{
				SetButtonEnable(InputChanged());
				
				// Only edit mode toggles interactable. In create mode the button stays clickable
				// while disabled so OnUpdateClicked can show the name warning.
				_updateButton.interactable = _buttonEnable;
				if (_buttonEnable)
				{
					_buttonLabel.text = Locale.TryGet("clan_button_save_changes");
				}
			}
		}
		
		/// <summary>
		/// Compares each editable value with the stored clan and stops at the first difference. The
		/// level is compared in stored form: an empty field gives Max(0, 0 - 1) = 0.
		/// </summary>
		private Boolean InputChanged()
		{
			if (_logic.Clan.open != (_clanType == ClanType.Opened))
			{
				return true;
			}
			
			if (_logic.Clan.minLevel != Mathf.Max(0, GetRestriction(_levelField.Text) - 1))
			{
				return true;
			}
			
			if (_logic.Clan.minRating != GetRestriction(_ratingField.Text))
			{
				return true;
			}

			if (_logic.Clan.description != _descField.Text)
			{
				return true;
			}
			
			if (_logic.Clan.logo != _logo.ToInt())
			{
				return true;
			}
			
			return false;
		}
		
		private void SetButtonEnable(Boolean enable)
		{
			// Skips work when the state is unchanged and once the component is destroyed.
			if (this == null || _updateButton == null || enable == _buttonEnable)
			{
				return;
			}

			_buttonEnable = enable;
			Utils.GuiEffect.GuiEffect.DesaturateEnable(!enable, _updateButton.gameObject, this);
		}
		
		private void SetNameWarning(string text)
		{
			// Empty text hides the warning. A non-empty warning becomes visible only if the name
			// field has text, but the field still blinks red and the hide timer still restarts.
			var visible = !string.IsNullOrEmpty(text);
			var action = visible && !string.IsNullOrEmpty(_nameField.Text);
			
			_nameWarning.text = text;
			_nameWarning.gameObject.SetActive(action);
			
			if (visible)
			{
				if (_nameWarningCoroutine != null)
				{
					StopCoroutine(_nameWarningCoroutine);
				}
				
				_nameWarningCoroutine = OnWarningOver();
				
				_nameField.Blink(Color.red);
				StartCoroutine(_nameWarningCoroutine);
			}
			else if (_nameWarningCoroutine != null)
			{
				StopCoroutine(_nameWarningCoroutine);
			}
		}
		
		private IEnumerator OnWarningOver()
		{
			yield return new WaitForSeconds(2);
			
			SetNameWarning(null);
		}
		
		public void OnUpdateClicked()
		{	
			// A disabled button here means the name is too short in create mode.
			if (!_buttonEnable)
			{
				SetNameWarning(Locale.TryGet("clan_name_restriction", _minClanNameChars));
				return;
			}
				
			// Converts the displayed level back to the stored form.
			var level = Mathf.Max(0, GetRestriction(_levelField.Text) - 1);
			var rating = GetRestriction(_ratingField.Text);
			
			if (_logic.Clan != null)
			{
				_dataCenter.ClanManager.ChangeClan(_descField.Text, _clanType == ClanType.Opened, level, rating, _logo.ToInt(), () =>
				{
					_buttonLabel.text = Locale.TryGet("clan_button_save_changes_done");
					_guiManager.ShowAlert(Locale.TryGet("clan_edit_alert_changes_saved"));
					UpdateButton();
				});
			
				// Disabled right after sending, which blocks repeat submits until the success
				// callback's UpdateButton re-checks.
				SetButtonEnable(false);
			}
			else
			{
				// Trims both ends before checking the length: "  ab  " becomes "ab", which is 2
				// characters, below 4, so it is rejected.
				var name = string.IsNullOrEmpty(_nameField.Text) ? string.Empty : _nameField.Text.Trim(' ');
				_nameField.Text = name;
				
				if (name.Length < _minClanNameChars)
				{
					SetButtonEnable(false);
					SetNameWarning(Locale.TryGet("clan_name_restriction", _minClanNameChars));
					return;
				}
				
				var cost = PlayerResources.Create(_logic.Defs.clan.creationCost);
				
				// Checks the cost against the player's resources. The first callback receives the
				// spend flags and passes reals on to CreateClan, and the second callback closes
				// ClanDialog.
				ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, (bool builders, bool reals) =>
				{
					_dataCenter.ClanManager.CreateClan(_nameField.Text, string.IsNullOrEmpty(_descField.Text) ? string.Empty : _descField.Text, _clanType == ClanType.Opened, level, rating, _logo.ToInt(), reals, () =>
					{
						var dialog = _guiManager.ShowDialog<ClanInfoDialog>(true, true);
						dialog.Init(_logic.Clan);
					}, 
					(string error) =>
					{
						// The server error string forms the locale key of the warning.
						SetNameWarning(Locale.TryGet("clan_create_error_" + error));
					});
				}, () =>
				{
					_guiManager.TryGet<ClanDialog>((d) => { d.Close(); });
				});
			}
		}
		
		/// <summary>
		/// Must be called explicitly; it undoes the member and property subscriptions made in Init
		/// and releases the logo renderer.
		/// </summary>
		public void Dispose()
		{
			if (_logic != null && _logic.Clan != null)
			{
				_logic.Clan.members[_logic.Data.self.userId].skipWarsStateChanged  -= OnSkipWarsChanged;
				_logic.Clan.members[_logic.Data.self.userId].skipHeadhuntingChanged  -= OnSkipHeadhuntingChanged;
			}
			
			if (_clanTypes != null)
			{
				_clanTypes.Clear();
				_clanTypes = null;
			}
			
			if (_clanPropertiesListener != null)
			{
				_clanPropertiesListener.clanPropsChanged -= UpdateButton;
				_clanPropertiesListener.Destroy();
			}
			
			_logoRenderer.Dispose();
		}
		
		/// <summary>
		/// There are three paths: a leader with other members picks a new leader first, a sole
		/// leader removes the clan, and everyone else simply leaves.
		/// </summary>
		public void OnLeave()
		{
			var member = _logic.Clan.members[_logic.Data.self.userId];
			var memberRole = ClanMemberRole.Create(member);
			
			if (memberRole.IsLeader && _logic.Clan.members.Count > 1)
			{
				var dialog = _guiManager.ShowDialog<SelectClanMemberWindow>();
				dialog.Init(_clan, "clan_leave_select_new_leader_title", (userId) => {OnSelectNewLeader (userId, dialog);});
			}
			else
			{
				var dialog = _guiManager.ShowDialog<SimpleDialog>();
				
				if( memberRole.IsLeader && _logic.Clan.members.Count == 1 )
				{
					dialog.InitYesNoDialogWithArgs("clan_edit_leave_confirm_title", "clan_edit_remove_confirm_text");
					// The info dialog closes as soon as the confirmation appears, before the
					// player answers.
					CloseClanInfoDialog();
					dialog.OnYesCallback += () =>
					{
						_dataCenter.ClanManager.RemoveClan(null);
					};
				}
				else
				{
					dialog.InitYesNoDialogWithArgs("clan_edit_leave_confirm_title", "clan_edit_leave_confirm_text");
					dialog.OnYesCallback += () =>
					{
						_dataCenter.ClanManager.LeaveClan(CloseClanInfoDialog);
					};
				}
			}
		}
		
		private void CloseClanInfoDialog()
		{
			_guiManager.TryGet<ClanInfoDialog>( (d) => { d.Close(); } );
		}
		
		/// <summary>
		/// After a second confirmation, changes the leader. On success it closes both windows and
		/// reopens the info dialog with the current clan.
		/// </summary>
		private void OnSelectNewLeader(string userId, SelectClanMemberWindow selectClanMemberWindow)
		{
			var yesNoDialog = _guiManager.ShowDialog<SimpleDialog>();
			yesNoDialog.InitYesNoDialogWithArgs("clan_edit_leave_confirm_title", "clan_edit_change_clan_leader");
			yesNoDialog.OnYesCallback += () =>
			{
				_dataCenter.ClanManager.ChangeClanLeader(userId, () =>
				{
					selectClanMemberWindow.Close();
					CloseClanInfoDialog();
					var dialog = _guiManager.ShowDialog<ClanInfoDialog>();
					dialog.Init(_logic.Clan);
				});
			};
		}
	}
}
