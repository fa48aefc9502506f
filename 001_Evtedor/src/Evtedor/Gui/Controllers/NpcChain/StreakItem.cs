/*
 * Fills one streak reward card. Init marks the card as received by swapping the place sprite and
 * colours, shows one reward taken from the reward definition, then writes the wins count and
 * points text through SetupItem. The reward kind is chosen by the first non-null collection or
 * value in a fixed order, and only the first entry of that kind is shown. Dispose releases the
 * sprite loader and also runs from OnDestroy.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Elravan.Common.Resources;
using Elravan.Locale;
using UnityEngine;
using lanvetor.evtedor.defData;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
	[PublicAPI]
	public class StreakItem : MonoBehaviour, IDisposable
	{
		[SerializeField]
		private Text                     _winsCountValue;
		[SerializeField]
		private Text                     _pointsValue;
		[SerializeField]
		private AnimatedHeroStars        _heroStars;
		[SerializeField]
		private RewardElement            _rewardElement;
		[SerializeField]
		private WorkshopAbilitiesCardElement _abilitiesElement;

		[SerializeField]
		private ColorsMap                _colorsMap;
		[SerializeField]
		private Sprite                   _selectedPlaceSprite;

		[SerializeField]
		private Image                    _placeBack;
		[SerializeField]
		private Image                    _itemBack;

		IResource<Sprite> _spriteLoader;
		
		public void Init(ISharedLogic logic, ChainEventRewardDef def, float resourceRewardMultiplier, SpritesMap spritesMap, 
			int streakCount, bool recieved)
		{
			// When no points are defined, the card shows +0.
			int pointsValue = def.points.HasValue? def.points.Value : 0;

			if (recieved)
			{
				_placeBack.sprite = _selectedPlaceSprite;
				_placeBack.color = _colorsMap["selectedPlace"];
				_itemBack.color = _colorsMap["selectedBody"];
			}

			_rewardElement.SetScale(0.8f);

			// The checks run in the order heroes, heroParts, chests, refill, consumables,
			// resources, heroAbilities. A definition that holds both heroes and chests, for
			// example, shows only the hero.
			if (def.heroes != null)
			{
				var reward = def.heroes.First();
				var heroDef = logic.Defs.heroes[reward.defId];
				_heroStars.gameObject.SetActive(true);
				// A missing fusionCounter is shown as one star.
				_heroStars.Init(reward.boost.fusionCounter.HasValue ? reward.boost.fusionCounter.Value:1,
					TextAnchor.UpperCenter, new Vector2(13, 13));
				_rewardElement.Init(heroDef.smallIcon, 1);
				_rewardElement.ShowIconBackground(true);
			}
			else if (def.heroParts != null)
			{
				var reward = def.heroParts.First();
				var heroDef = logic.Defs.heroes[reward.Key];
				_rewardElement.Init(heroDef.icon, reward.Value);
			}
			else if (def.chests != null)
			{
				var reward = def.chests.First();
				var heroDef = logic.Defs.chests[reward.Key];
				_rewardElement.Init(heroDef.icon, reward.Value);
				// Chests undo the 0.8 scale set above and show at full size.
				_rewardElement.SetScale(1f);
			}
			else if (def.refill.HasValue)
			{
				int refillValue = def.refill.Value;
				Sprite sprite = spritesMap["refill"];
				_rewardElement.Init(sprite, refillValue, 0.8f, Evtedor.Utils.Formatter.SplitNumber);
			}
			else if (def.consumables != null)
			{
				// An empty collection returns before SetupItem, so the wins and points texts keep
				// whatever they already held.
				if (def.consumables.Count <= 0)
					return;
				var reward = def.consumables.First();
				_rewardElement.Init(logic.Defs.heroBoostConsumables[reward.Key].icon, reward.Value);
			}
			else if (def.resources != null)
			{
				// As with consumables, an empty collection skips SetupItem.
				if (def.resources.Count <= 0)
					return;
				var value = def.resources.First();
				// The amount is scaled and truncated toward zero: 7 at a multiplier of 1.5 gives
				// 10.5, which is shown as 10.
				_rewardElement.Init(spritesMap[value.Key], (int)(value.Value * resourceRewardMultiplier));
			}
			else if (def.heroAbilities != null)
			{
				var reward = def.heroAbilities.First();
				_abilitiesElement.gameObject.SetActive(true);
				_abilitiesElement.Init(logic, reward.defId, reward.level);
				_abilitiesElement.SetQuantity(reward.count);
				// Ability rewards use the card element instead, so the generic reward element is
				// hidden.
				_rewardElement.gameObject.SetActive(false);
			}
			
			SetupItem(streakCount, pointsValue);
		}

		private void SetupItem(int streakCount, int pointsValue)
		{
			_winsCountValue.text = Locale.TryGet("npcchain_streak_item_wins_count", streakCount);
			_pointsValue.text = string.Format("+{0}", Evtedor.Utils.Formatter.FormatFractionalNumber(pointsValue.ToString()));
		}

		private void OnDestroy()
		{
			Dispose();
		}

		public void Dispose()
		{
			if (_spriteLoader != null)
				_spriteLoader.Dispose();
			// Clearing the field makes a second call do nothing, such as OnDestroy after an
			// explicit Dispose.
			_spriteLoader = null;
		}
	}
}
