/*
 * Fills one row of a clan member list from a ClanMemberData: name, level, rating, chest points,
 * donate level, league and division icons, place, role and participation indicators. The Set
 * methods switch optional blocks on or off and store flags that Init reads, so
 * SetShowPlaceChanging and SetCanChangeRoles must be called before Init to take effect. When the
 * own user may change this member's role, a dropdown replaces the role label, and the choice is
 * reported through the callback given to SetCanChangeRoles. Clear and OnDispose detach the
 * dropdown handler and drop stored callbacks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Elravan.Locale;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	[Resource("Gui/ClanHeadhunting/ClanHhMemberItem")]
	[SuppressMessage("Gendarme.Rules.Maintainability", "TypesWithTooManyFieldsRule")]
	public class ClanMemberElement : ClanTooltipElement, ICarouselItem<ClanMemberData>
	{
		[SerializeField] private Text _name;
		[SerializeField] private Text _role;
		[SerializeField] private Text _level;
		[SerializeField] private Text _rating;
		[SerializeField] private Text _clanChestPoints;
		[SerializeField] private Text _donateLevel;
		[SerializeField] private Image _league;
		[SerializeField] private Image _division;
		[SerializeField] private Text _place;
		[SerializeField] private GameObject _placeBlock;
		[SerializeField] private Image _placeImage;
		[SerializeField] private PlacementChangeItem _placeChange;
		[SerializeField] private GameObject _roleDropdownContainer;
		[SerializeField] private DropdownList _roleDropdown;
		[SerializeField] private GameObject _buttonBlock;
		[SerializeField] private Button _button;
		[SerializeField] private Text _textButton;
		[SerializeField] private GameObject _donateLevelBlock;
		[SerializeField] private GameObject _ratingBlock;
		[SerializeField] private GameObject _clanChestPointsBlock;
		[SerializeField] private Image _back;
		[SerializeField] private Sprite _backNormal;
		[SerializeField] private Sprite _backSelected;
		[SerializeField] private Image _participateInWarsIndicator;
		[SerializeField] private Image _participateInHeadhuntingIndicator;
		[SerializeField] private Sprite[] _leagueIcons;
		[SerializeField] private Sprite[] _divisionIcons;
		[SerializeField] private Sprite[] _placeIcons;

		private Action _buttonAction;

		/// <summary>
		/// Holds the roles offered in the dropdown, in the same order as its items, so a dropdown
		/// index maps straight back to a role.
		/// </summary>
		private readonly List<ClanMemberRole> _clanRoles = new List<ClanMemberRole>();
		private Action<string, ClanMemberRole> _changeRoleCallback;
		private bool _showPlaceChanging;
		private bool _canChangeRoles;

		public override string GetMapId()
		{
			return Data.PlayerData.MapId;
		}

        public override string GetUserId()
        {
            return Data.PlayerData.UserId;
        }

        public override string GetName()
        {
            return Data.PlayerData.Name;
        }

	    public RectTransform Rect
		{
			get { return transform as RectTransform; }
		}

		public ClanMemberData Data { get; private set; }

		public void SetShowPlaceChanging(bool showPlaceChanging)
		{
			_showPlaceChanging = showPlaceChanging;
		}

		public void SetCanChangeRoles(ClanMemberRole memberRole, Action<string, ClanMemberRole> changeCallback)
		{
			_changeRoleCallback = changeCallback;
			// Whether the dropdown appears depends on the own user's role being allowed to change
			// the given role. The result is read only in the next Init.
			_canChangeRoles = GetOwnUserRole().CanChangeRoleTo(memberRole);
		}

		public void SetButtonActive(string text, Action buttonAction)
		{
			_buttonBlock.SetActive(true);
			_textButton.text = Locale.TryGet(text);

			_buttonAction = buttonAction;
		}

		public void SetPlaceVisible(bool visible)
		{
			_placeBlock.SetActive(visible);
		}

		public void SetRatingVisible(bool visible)
		{
			_ratingBlock.SetActive(visible);
		}

		public void SetClanChestPointsVisible(bool visible)
		{
			_clanChestPointsBlock.SetActive(visible);
		}

		public void SetClanWarParticipationVisible(bool visible)
		{
			_participateInWarsIndicator.gameObject.SetActive(visible);
		}

		public void SetClanHeadhuntingParticipationVisible(bool visible)
		{
			// The headhunting indicator may be unassigned on some prefabs, so a missing reference
			// is skipped rather than touched.
			if (_participateInHeadhuntingIndicator != null)
			{
				_participateInHeadhuntingIndicator.gameObject.SetActive(visible);
			}
		}

		public void SetDonateLevelVisible(bool visible)
		{
			_donateLevelBlock.SetActive(visible);
		}

		public void SetSelected(bool selected)
		{
			_back.sprite = selected ? _backSelected : _backNormal;
		}

		public void HideRoleDropdownList()
		{
			if (_roleDropdown != null && _roleDropdown.isActiveAndEnabled) {
				_roleDropdown.TryHideDropdownList();
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public void Init(ClanMemberData data, bool invertDropdown)
		{
			Data = data;
			SetClanWarParticipationVisible(data.SkipClanWarsState == ClanMemberData.SkipWarsState.Participate || data.SkipClanWarsState == ClanMemberData.SkipWarsState.ParticipateNext);
			SetClanHeadhuntingParticipationVisible(!data.SkipHeadhunting);
			_name.text = data.PlayerData.Name;
			// League packs league and division together, with three divisions per league: League 7
			// gives league icon 2 and division icon 1.
			var id = data.PlayerData.League / 3;
			var division = data.PlayerData.League % 3;

			if (id < _leagueIcons.Length) {
				_league.sprite = _leagueIcons[id];
			} else {
				Elravan.Log.Tracer.LogError("image not found for league: " + data.PlayerData.League);
			}
			_league.SetNativeSize();
			_division.sprite = _divisionIcons[division];
			_division.SetNativeSize();
			// Level and donate level are shown one higher than stored, so a stored 0 reads as 1.
			_level.text = (data.PlayerData.Level + 1).ToString();
			_rating.text = ((long)data.PlayerData.Rating).SplitNumber();
			_clanChestPoints.text = ((long)data.ClanChestPoints).SplitNumber();
			_rating.text = ((long)data.PlayerData.Rating).SplitNumber();
			// The donate level text is refreshed only when its block is already active, so
			// SetDonateLevelVisible(true) has to come before Init.
			if (_donateLevel.gameObject.activeInHierarchy) {
				_donateLevel.text = (data.PlayerData.ClanDonateLevel + 1).ToString();
			}

			_role.gameObject.SetActive(!_canChangeRoles);
			_roleDropdownContainer.SetActive(_canChangeRoles);
			if (_canChangeRoles)
			{
				// Removing the handler before adding it keeps exactly one subscription when the
				// same row is initialized again.
				_roleDropdown.Select -= OnRoleChanged;
				_roleDropdown.Select += OnRoleChanged;
				_clanRoles.Clear();
				var clanRoles = ClanMemberRole.GetValues();
				// Only roles the own user ranks above are listed. If the member's current role is
				// not among them, currentItemId stays -1, and that is what the dropdown receives.
				var currentItemId = -1;
				foreach (var role in clanRoles)
				{
					if (!GetOwnUserRole().IsUpwards(role))
					{
						continue;
					}
					_clanRoles.Add(role);
					if (role == data.Role)
					{
						currentItemId = _clanRoles.Count - 1;
					}
				}
				_roleDropdown.Init(_clanRoles.Select(r => r.Localize()).ToList(), currentItemId, invertDropdown);
			} 
			else
			{
				_role.text = data.Role.Localize();
				_role.color = data.Role.Color;
			}

			// Places past the last icon reuse the last icon, while the text shows the one-based
			// place: Place 10 with four icons uses icon 3 and reads 11.
			_placeImage.sprite = _placeIcons[Mathf.Clamp(data.Place, 0, _placeIcons.Length - 1)];
			_placeImage.SetNativeSize();
			_place.text = (data.Place + 1).ToString();

			if (_showPlaceChanging) 
			{
				_placeChange.gameObject.SetActive(true);
				_placeChange.Init(data.PlayerData.TopPlacementChange, showSign: false, isNew: data.PlayerData.NewInTop);
			}
			else
			{
				_placeChange.gameObject.SetActive(false);
			}

			CreateButtons();

			// The own user's row is drawn with the selected background.
			SetSelected(Data.PlayerData.UserId == OwnUserId);
		}

		public void Init(ClanMemberData data)
		{
			Init(data, false);
		}

		public void Clear()
		{
			if (_roleDropdown != null) {
				_roleDropdown.Select -= OnRoleChanged;
			}
		}

		private void OnRoleChanged(int index)
		{
			// A negative index carries no role and is ignored. Otherwise the dropdown closes and
			// the callback receives this member's user id and the role at that position.
			if (index < 0)
				return;
			
			_roleDropdown.TryHideDropdownList();
			if (_changeRoleCallback != null)
			{
				_changeRoleCallback(Data.PlayerData.UserId, _clanRoles[index]);
			}
		}

		protected override void OnDispose()
		{
			Clear();

			_changeRoleCallback = null;
			_buttonAction = null;

			base.OnDispose();
		}

		public void OnButton()
		{
			if (_buttonAction != null)
				_buttonAction();
		}
	}
}
