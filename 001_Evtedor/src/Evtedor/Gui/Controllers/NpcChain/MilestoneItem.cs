/*
 * Builds the reward card for one milestone from the reward definition found under a given id. Init
 * looks that definition up, then creates child elements for each reward kind in a fixed order:
 * hero abilities, consumables, resources, refill, chests, hero parts, heroes. Resources go into
 * their own container. The other kinds share two "special" rows holding two items each, and the
 * items created earlier decide whether chests and heroes start in the second row. Clicks on
 * hero-part items raise HeroClicked with a hero id so the owning content can react.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Models;
using Evtedor.Locales;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor;
using lanvetor.evtedor.defData;
using Evtedor.Tutorial;
using Elravan.SharedLogic;
using Elravan.Gui;


namespace Evtedor.Gui.Controllers.NpcChain {
	/// <summary>
	/// Must have Init called after instantiation, because every builder reads _logic, _defs and
	/// _spritesMap.
	/// </summary>
	public class MilestoneItem : MonoBehaviour, IDisposable  {

		[SerializeField] RewardElement _resourceRewardElementPrefab;
		[SerializeField] RewardElement _specialRewardElementPrefab;
		[SerializeField] WorkshopAbilitiesCardElement _heroAbilityRewardElementPrefab;

		[SerializeField] RectTransform _resourcesContainer;
		[SerializeField] RectTransform _specialFirstRow;
		[SerializeField] RectTransform _specialSecondRow;

		[SerializeField] Image _itemBackground;

		[SerializeField] RewardElement _chestLikeRewardItem;
		[SerializeField] GameObject _rowsDelimiter;

		[SerializeField] AnimatedHeroStars _heroStars;
		[SerializeField] Vector2 _starsSize = new UnityEngine.Vector2(10, 10);
		[SerializeField] RewardElement _heroItem;

		SpritesMap _spritesMap;
		DefData _defs;

		bool _addDelimiters;
		/// <summary>
		/// Set by hero-ability and other special items; once set, chests and heroes go to the
		/// second row first, leaving the first row to the earlier items.
		/// </summary>
		bool _useSecondRawForChestsFirst;

		bool _checkResourceCapacity;
		ISharedLogic _logic;
		ChainEventRewardDef _rewardDef;

		Action _onResourceWillBeLostCallback;
		public event Action<string> HeroClicked;

		public bool Received {get; private set;}
		
		#region init

		/// <summary>
		/// Creation order sets row placement, because each builder checks the row child counts left
		/// by the builders before it. resourceRewardMultiplier scales only resource amounts.
		/// onResourceWillBeLostCallback fires at most once, when a resource has no limit entry for
		/// the player.
		/// </summary>
		public void Init(ISharedLogic logic, SpritesMap spritesMap, string defId, float resourceRewardMultiplier, bool received, bool addDelimiters = false, Action onResourceWillBeLostCallback = null, bool checkResourceCapacity = true)
		{
			_logic = logic;
			Received = received;
			_defs = _logic.Defs;
			_spritesMap = spritesMap;
			_addDelimiters = addDelimiters;
			_checkResourceCapacity = checkResourceCapacity;
			_onResourceWillBeLostCallback = onResourceWillBeLostCallback;

			// Hidden by default so a reward with no resources shows no empty container;
			// InitResourcesReward turns it back on.
			_resourcesContainer.gameObject.SetActive(false);

			_rewardDef = _defs.npcChains.rewards[defId];
				
			if (received && _itemBackground != null){
				_itemBackground.sprite = _spritesMap["received"];
			}

			if (_rewardDef.heroAbilities != null) {
				InitHeroAbilityRewards(_rewardDef.heroAbilities);
			}

			if (_rewardDef.consumables != null) {
				InitConsumableRewards(_rewardDef.consumables);
			}

			if (_rewardDef.resources != null) {
				InitResourcesReward(_rewardDef.resources, resourceRewardMultiplier);
			}

			if (_rewardDef.refill != null) {
				InitRefillReward((int)_rewardDef.refill);
			}

			if (_rewardDef.chests != null) {
				InitChest(_rewardDef.chests);
			}

			if (_rewardDef.heroParts != null) {
				InitHeroPartsReward(_rewardDef.heroParts);
			}

			if (_rewardDef.heroes != null) {
				InitHeroReward(_rewardDef.heroes);
			}

			// The second row is shown whenever it holds rewards; the delimiter between rows is
			// only shown when delimiters are enabled.
			_specialFirstRow.gameObject.SetActive(_specialFirstRow.childCount > 0);

			if (_specialSecondRow.childCount > 0) {
				if (_addDelimiters) {
					_rowsDelimiter.SetActive(true);
				}
				_specialSecondRow.gameObject.SetActive(true);
			}	
		}
		
		public void SetItemBackgroundColor(Color color)
		{
			if (_itemBackground != null) {
				_itemBackground.color = color;
			}
		}

		#endregion

		#region battle pass
		void InitHeroAbilityRewards(HeroAbilityReward[] heroAbilities) {

			foreach (HeroAbilityReward reward in heroAbilities) {

				_useSecondRawForChestsFirst = true;

				// Uses the plain placement rule: fill the first row up to two items, then use the
				// second row.
				WorkshopAbilitiesCardElement element = _heroAbilityRewardElementPrefab.gameObject.InstantiateInParent<WorkshopAbilitiesCardElement>(_specialFirstRow.childCount >= 2 ? _specialSecondRow : _specialFirstRow);
				element.Init(_logic, reward.defId, reward.level);
				element.SetQuantity(reward.count);

				// The tooltip is optional on the prefab; when present, it gets the localized
				// description of the ability card.
				ButtonHelpTooltip tooltip = element.GetComponent<ButtonHelpTooltip>();
				if (tooltip != null) {
					HeroAbilityCardDef cardDef = _logic.Defs.heroAbilityCards[reward.defId];

					tooltip.Text = Elravan.Locale.Locale.TryGet(cardDef.desc);
				}
			}
		}

		/// <summary>
		/// Prefers the first hero reward's id over the first hero-part key. The event is raised
		/// only when something is subscribed and an id was found.
		/// </summary>
		public void OnGoToPresentationScreenClick()
		{
			if (_rewardDef == null) {
				return;
			}

			string id = null;
			if (_rewardDef.heroes != null) {
				id = _rewardDef.heroes.First().defId;
			} else if (_rewardDef.heroParts != null){
				id = _rewardDef.heroParts.First().Key;
			}

			if (HeroClicked != null && !string.IsNullOrEmpty(id)) {
				HeroClicked(id);
			}

		}

		#endregion

		#region resources

		void InitRefillReward(int value)
		{
			InitSpecialRewardItem(_spritesMap["refill"], value);
		}

		void InitConsumableRewards(Dictionary<string, int> consumables)
		{
			foreach (var pair in consumables) {
				InitSpecialRewardItem(_defs.heroBoostConsumables[pair.Key].icon, pair.Value, new LocaleString (_defs.heroBoostConsumables[pair.Key].name));
			}

		}

		/// <summary>
		/// Both overloads go through CreateSpecialRewardItem, so every consumable and refill item
		/// sets the second-row-first flag for the chests and heroes that follow.
		/// </summary>
		void InitSpecialRewardItem(string spriteId, int value, LocaleString? tooltipKey = null)
		{
			RewardElement item = CreateSpecialRewardItem();
			item.Init(spriteId, value, tooltipKey);
		}
		
		void InitSpecialRewardItem(Sprite sprite, int value, LocaleString? tooltipKey = null)
		{
			RewardElement item = CreateSpecialRewardItem();
			item.Init(sprite, value, tooltipKey);
		}

		RewardElement CreateSpecialRewardItem()
		{
			_useSecondRawForChestsFirst = true;
			return _specialRewardElementPrefab.gameObject.InstantiateInParent<RewardElement>(_specialFirstRow.childCount >= 2 ? _specialSecondRow : _specialFirstRow);
		}
		
		void InitResourcesReward(Dictionary<string, int> resources, float resourceRewardMultiplier)
		{
			_resourcesContainer.gameObject.SetActive(true);

			// Within each group below, this sorted order is kept, because OrderByDescending is a
			// stable sort.
			var resourceData = Evtedor.Models.PlayerResources.Create(resources).GetDataSorted();

			bool hadLockedResource = false;
			
			// Puts resources that have an entry in the player's resourceLimits first, followed by
			// those without one.
			foreach (var pair in resourceData.OrderByDescending(z => _logic.Data.self.resourceLimits.ContainsKey(z.Key))) {

				RewardElement item = _resourceRewardElementPrefab.gameObject.InstantiateInParent<RewardElement>(_resourcesContainer);

				// The multiplied amount is truncated to an int. For example, 15 with a multiplier
				// of 1.5 gives 22.5, shown as 22.
				item.Init(_spritesMap[pair.Key], (int)(pair.Value * resourceRewardMultiplier), Evtedor.Locales.LocaleDictionary.ResourcesLocaleLibrary.Dictionary[pair.Key]);
			
				// When capacity checks are on, "real" is never marked. Any other resource with no
				// limit entry is shown as not available.
				if (_checkResourceCapacity 
				    && pair.Key != "real"
				    && !_logic.Data.self.resourceLimits.ContainsKey(pair.Key)) {
					hadLockedResource = true;
					item.SetAsNotAvailableReward();
				}
				
				if (_addDelimiters) {
					// A copy of the delimiter follows each resource, including the last one.
					_rowsDelimiter.InstantiateInParent(_resourcesContainer);
				}
			}
			
			if (hadLockedResource && _onResourceWillBeLostCallback != null){
				_onResourceWillBeLostCallback();
			}
			
		}
		#endregion

		#region heroes
		void InitHeroReward(HeroBoostRewardDef[] heroes)
		{
			foreach (HeroBoostRewardDef def in heroes) {

				RewardElement item = _heroItem.gameObject.InstantiateInParent<RewardElement>(
					                     CheckIfShouldUseSecondRaw()  ? _specialSecondRow : _specialFirstRow);

				// Places a stars overlay inside the item's icon. The star count comes from
				// boost.fusionCounter, or 0 when there is no boost or counter.
				AnimatedHeroStars stars = _heroStars.gameObject.InstantiateInParent<AnimatedHeroStars>(item.RewardIcon.gameObject);
				item.ShowIconBackground(true);

				stars.Init(def.boost != null && def.boost.fusionCounter != null ? (int)def.boost.fusionCounter : 0, TextAnchor.UpperCenter, _starsSize);

				// Passes no value, so a hero reward shows icon and name but no count.
				item.Init(_defs.heroes[def.defId].smallIcon,
					null,
					new LocaleString (_defs.heroes[def.defId].name));
			}
		}

		void InitHeroPartsReward(Dictionary<string, int> heroParts)
		{

			foreach (var pair in heroParts) {
				var item = _chestLikeRewardItem.gameObject.InstantiateInParent<RewardElement>(_specialFirstRow.childCount >= 2 ? _specialSecondRow : _specialFirstRow);
				item.ShowIconBackground(true);
				item.Init(_defs.heroes[pair.Key].smallIcon, pair.Value);

				// Existing listeners are removed before the presentation-screen handler is added,
				// so the button runs only that handler.
				item.EnableTooltip(false);

				SpecialButton btn = item.GetComponent<SpecialButton> ();
				if (btn == null) {
					return;
				}

				btn.onClick.RemoveAllListeners ();
				btn.onClick.AddListener (OnGoToPresentationScreenClick);

			}
		}

		/// <summary>
		/// Example: one consumable already sits in the first row and the flag is set. The first
		/// chest sees the first row at 1 and the second row at 0, so it goes to the second row. So
		/// does the second chest. The third chest sees the second row full and the first row at 1,
		/// so it goes to the first row.
		/// </summary>
		bool CheckIfShouldUseSecondRaw() {
			return _specialFirstRow.childCount >= 2 || (_useSecondRawForChestsFirst && _specialSecondRow.childCount < 2);
		}

		#endregion

		#region chests
		void InitChest(Dictionary<string, int> chests)
		{
			foreach (var pair in chests) {
				var item = _chestLikeRewardItem.gameObject.InstantiateInParent<RewardElement>(
					CheckIfShouldUseSecondRaw() ? _specialSecondRow : _specialFirstRow);

				item.Init(_defs.chests[pair.Key].icon, pair.Value, new LocaleString(_defs.chests[pair.Key].desc));
			}
		}
		#endregion

		void OnDestroy()
		{
			Dispose ();			
		}
		
		/// <summary>
		/// Drops the references to the sprite map and definitions. It runs from OnDestroy and from
		/// MilestoneRewardsContent.Dispose.
		/// </summary>
		public void Dispose()
		{
			_spritesMap = null;
			_defs = null;
		}
	}
}
