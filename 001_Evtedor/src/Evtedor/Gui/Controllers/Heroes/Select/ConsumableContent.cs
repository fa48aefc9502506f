/*
 * Builds the consumable list for the hero-select carousel and keeps it in step with the player's
 * inventory. Entries come from free expertise points, the player's own boost consumables, ability
 * cards and, when the player is in a clan, the clan member's consumables. Init must subscribe and
 * fill the entries before calling base.Init. Any change event triggers OnRefresh. Clicks on
 * spawned elements are forwarded through Select, and Clear or OnDestroy detach the same handlers
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data.Heroes;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using Elravan.Locale;
using Evtedor.Models;

namespace Evtedor.Gui.Controllers.Heroes.Select
{
	class ConsumableContent : ScreenHeroSelectContent<HeroBoostConsumableData>
	{
		/// <summary>
		/// Raised with the data of the clicked element, and only when it has at least one
		/// subscriber.
		/// </summary>
		public event Action<HeroBoostConsumableData> Select;

		/// <summary>
		/// Clan member record that AddListeners subscribed to; kept so RemoveListeners detaches
		/// from that same object. It stays null when there is no clan or the player is not in it.
		/// </summary>
		private ClanMember _member;

        public ConsumableContent()
        {

        }

		/// <summary>
		/// Entries are filled before the title because the title shows the summed Count of all
		/// entries; for example, 3 expertise cards plus 2 of one boost shows 5.
		/// </summary>
		public override void Init()
		{
			AddListeners();
			_entries.AddRange(CreateConsumableEntries(_targetHeroActionData));
			SetTitle(Locale.TryGet("heroes_label_text_consumable", _entries.Sum(entry => entry.Count)));
			SetSelectText("heroes_select_text_consumable", "heroes_select_no_consumables", true);

			base.Init();
		}

		public override void Clear()
		{
			base.Clear();
			RemoveListeners();
		}

		/// <summary>
		/// A missing unsellable flag counts as sellable; only an explicit true returns true.
		/// </summary>
		private bool IsConsumableUnSellable(string consumableId)
		{
			return _logic.Defs.heroBoostConsumables[consumableId].unsellable.HasValue 
				&& _logic.Defs.heroBoostConsumables[consumableId].unsellable.Value;
		}

		/// <summary>
		/// Entries are added in a fixed order: expertise cards, own boosts, ability cards, then
		/// clan consumables. Only the last group is added even when ShowHeroBoostConsumables is
		/// off.
		/// </summary>
		private List<HeroBoostConsumableData> CreateConsumableEntries(HeroActionData settings)
		{
			var entries = new List<HeroBoostConsumableData>();

			if (settings.ShowHeroBoostConsumables)
			{        
		        // A null free-points value is treated as 0, and the expertise entry appears only
		        // when the resulting card count is positive.
		        var expertiseCards = _logic.Queries.GetExpertiseCards(_logic.Data.self.freeExpertisePoints ?? 0);
		        if (expertiseCards > 0)
		        {
		            entries.Add(new HeroBoostConsumableData(_logic.Queries.GetExpertiseCardDefId(), expertiseCards));
		        }

		        if (_logic.Data.self.heroBoostConsumables != null)
				{
					foreach (var heroBoostConsumableKey in _logic.Data.self.heroBoostConsumables)
					{
						if (IsConsumableUnSellable(heroBoostConsumableKey.Key)) continue;

						entries.Add(new HeroBoostConsumableData(heroBoostConsumableKey.Key, heroBoostConsumableKey.Value));
					}
				}

				if (_logic.Data.self.heroAbilityCards != null)
				{
					foreach (var heroAbilityCardType in _logic.Data.self.heroAbilityCards)
					{
						var abilityCardId = heroAbilityCardType.Key;
						// Each ability card id maps to an inner dictionary; one entry is made per
						// inner pair, with the card id, the inner key and its value.
						foreach (var pair in _logic.Data.self.heroAbilityCards[abilityCardId])
						{
							entries.Add(new HeroAbilityCardData(abilityCardId, pair.Key, pair.Value));
						}
					}
				}
			}

			// All three checks must pass before indexing, so a missing clan, membership or
			// dictionary yields no clan entries.
			if (_logic.Clan != null && _logic.Clan.members.ContainsKey(_logic.Data.self.userId) && _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables != null)
			{
				foreach (var clanConsumableKey in _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables)
				{
					// Clan consumables with a zero or negative count are skipped.
					if (clanConsumableKey.Value <= 0) continue;

					entries.Add(new HeroBoostConsumableData(clanConsumableKey.Key, clanConsumableKey.Value));
				}
			}

			return entries;
		}

		public override ICarouselItem<HeroBoostConsumableData> Create(RectTransform parent)
		{
			var item = _itemPrefab.InstantiateInParent<HeroBoostConsumableElement>(parent, false);
			item.SetEnvironment(_logic);
			item.Clicked += OnItemSelected;
			return item;
		}

		/// <summary>
		/// ItemChanged is hooked only if the dictionary exists at this moment; a dictionary created
		/// later is covered only by the whole-dictionary change event.
		/// </summary>
		private void AddListeners()
		{
			_logic.Data.self.heroBoostConsumablesChanged += OnHeroBoostConsumablesChanged;
			if (_logic.Data.self.heroBoostConsumables != null)
			{
				_logic.Data.self.heroBoostConsumables.ItemChanged += OnHeroBoostConsumablesItemChanged;
			}

			var userId = _logic.Data.self.userId;
			if (_logic.Clan != null && _logic.Clan.members.ContainsKey(userId))
			{
				_member = _logic.Clan.members[userId];
				_member.clanHeroBoostConsumablesChanged += OnHeroBoostConsumablesChanged;
				if (_member.clanHeroBoostConsumables != null)
				{
					_member.clanHeroBoostConsumables.ItemChanged += OnHeroBoostConsumablesItemChanged;
				}
			}
		}

		private void RemoveListeners()
		{
			// The player's own handlers are detached only while HasContainer holds; the clan
			// member's handlers depend only on _member.
			if (HasContainer)
			{
				_logic.Data.self.heroBoostConsumablesChanged -= OnHeroBoostConsumablesChanged;
				if (_logic.Data.self.heroBoostConsumables != null)
				{
					_logic.Data.self.heroBoostConsumables.ItemChanged -= OnHeroBoostConsumablesItemChanged;
				}
			}

			if (_member != null)
			{
				_member.clanHeroBoostConsumablesChanged -= OnHeroBoostConsumablesChanged;
				if (_member.clanHeroBoostConsumables != null)
				{
					_member.clanHeroBoostConsumables.ItemChanged -= OnHeroBoostConsumablesItemChanged;
				}
			}
		}

		/// <summary>
		/// The default parameters let the whole-dictionary handler call this with no arguments. The
		/// arguments are ignored and any change rebuilds through OnRefresh.
		/// </summary>
		private void OnHeroBoostConsumablesItemChanged(string id = null, int? value = null)
		{
			OnRefresh();
		}

		private void OnHeroBoostConsumablesChanged(Dictionary<string, int> dic)
		{
			OnHeroBoostConsumablesItemChanged();
		}

		private void OnItemSelected(HeroBoostConsumableData data)
		{
			if (Select != null) Select(data);
		}

		/// <summary>
		/// Returns the first entry with a matching DefId, or null when none matches.
		/// </summary>
		protected override HeroBoostConsumableData GetScrollEntry(string defId)
		{
			return _entries.FirstOrDefault(entry => entry.DefId == defId);
		}

	    /// <summary>
	    /// Unity calls this when the component is destroyed, so handlers are detached even without
	    /// Clear.
	    /// </summary>
	    private void OnDestroy()
	    {
	        RemoveListeners();
	    }
	}
}
