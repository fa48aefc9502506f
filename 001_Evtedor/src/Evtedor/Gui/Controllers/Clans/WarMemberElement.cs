/*
 * Renders one clan member's war result row: place icon and number, name, level, damage, and
 * success/fail counts for attacks and defenses. The tooltip-created events of the two info buttons
 * are subscribed on the first Init only. Each handler fills the new tooltip from the current Data,
 * so re-initialising the row with another member needs no new subscription. OnDispose detaches
 * both handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Clan;
using Evtedor.Clans.Data;
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class WarMemberElement : ClanTooltipElement, ICarouselItem<WarMemberData>
	{
		public RectTransform Rect { get { return transform as RectTransform; } }
		public WarMemberData Data { get; private set; }

		[SerializeField] private Text _name;
		[SerializeField] private Text _level;
		[SerializeField] private Text _place;
		[SerializeField] private GameObject _placeBlock;
		[SerializeField] private Image _placeImage;
		[SerializeField] private PlacementChangeItem _placeChange;
		[SerializeField] private Text _successFailedAttacks, _successFailedDefenses;
		[SerializeField] private Text _damage;
		[SerializeField] private Sprite[] _placeIcons;
		[SerializeField] private ButtonHelpTooltip _infoDefensesTooltip;
		[SerializeField] private ButtonHelpTooltip _infoAttacksTooltip;

		/// <summary>
		/// Set after the first Init so the tooltip handlers are attached only once per element.
		/// </summary>
		private bool isSignedOnEvents;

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

		public void Init(WarMemberData data)
		{
			Data = data;

			// Place is clamped into the icon array, and place and level are shown one-based.
			_placeImage.sprite = _placeIcons[Mathf.Clamp(data.Place, 0, _placeIcons.Length - 1)];
			_placeImage.SetNativeSize();

			_name.text = data.PlayerData.Name;
			_level.text = Locale.TryGet("lvl_formatted", data.PlayerData.Level + 1);
			_place.text = (data.Place + 1).ToString();
			_damage.text = Formatter.SplitNumber(data.Damage);
			// A missing statistics object is passed as null and shows zero successes and zero
			// failures.
			SetupSuccessFailCounter(_successFailedAttacks, data.PlayerBattlesStatistic == null ? null : data.PlayerBattlesStatistic.PlayerAttacks);
			SetupSuccessFailCounter(_successFailedDefenses, data.PlayerBattlesStatistic == null ? null : data.PlayerBattlesStatistic.PlayerDefends);
			CreateButtons();

			if (isSignedOnEvents)
				return;

			InitTooltips();
			isSignedOnEvents = true;
		}

		private void InitTooltips()
		{
			_infoDefensesTooltip.OnTooltipCreated += OnDefenseTooltipCreated;
			_infoAttacksTooltip.OnTooltipCreated += OnAttackTooltipCreated;
		}

		private void DisposeTooltips()
		{
			_infoDefensesTooltip.OnTooltipCreated -= OnDefenseTooltipCreated;
			_infoAttacksTooltip.OnTooltipCreated -= OnAttackTooltipCreated;
		}

		private void SetupSuccessFailCounter(Text counter, List<PlayerBattleInfo> infos)
		{
			// Failures are the entries not marked successful: 3 entries with 2 successes give 2
			// and 1.
			var success = infos == null ? 0 : infos.Count(z => z.Success);
			var fail = infos == null ? 0 : infos.Count - success;
			counter.text = Locale.TryGet("war_top_success_fail_format", success, fail);
		}

		public void Clear()
		{
		}

		void OnAttackTooltipCreated(HelpTooltip tooltip)
		{
			OnInfoTooltipCreated(tooltip, false);
		}

		void OnDefenseTooltipCreated(HelpTooltip tooltip)
		{
			OnInfoTooltipCreated(tooltip, true);
		}

		void OnInfoTooltipCreated(HelpTooltip tooltip, bool isDefenses)
		{
			// Switches the tooltip's horizontal fit to its preferred size so its width follows the
			// content.
			tooltip.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
			// Data is read when the tooltip is created, not when Init ran.
			tooltip.GetTooltipBehaviour<ClanWarSuccessFailTooltip>().Init(Data, isDefenses);
		}

		protected override void OnDispose()
		{
			DisposeTooltips();
		}
	}
}
