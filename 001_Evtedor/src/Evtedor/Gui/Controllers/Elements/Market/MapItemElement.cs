/*
 * Drives one buildable map item in the market carousel: its name, description, icon, cost slots,
 * build duration, "count/limit" text and either a normal or a locked view. SetEnvironment supplies
 * the services, then Init computes cost and deficit, limits and lock state before building the
 * view. Locked area items take a separate path that replaces cost, limits, lock state and click
 * handling with data from the map's ClanLockedAreaModel. Many steps branch on whether the game
 * state is the carrier, which switches checks to clan resources and clan headquarters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Extension;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Tools;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Market
{
	internal class MapItemElement : MarketElement
	{
		/// <summary>
		/// OnClick passes this element to the handlers; for locked area items, Init replaces all
		/// handlers with OnCleanerClicked.
		/// </summary>
		public Action<MapItemElement> Clicked;

		[SerializeField]
		protected Text _nameText;

		[SerializeField]
		protected Text _descText;

		[SerializeField]
		private Text _countText;

		[SerializeField]
		protected Text _lockedText;

		[SerializeField]
		protected Text _durationText;

		[SerializeField]
		protected GameObject _durationBlock;

		[SerializeField]
		protected Image _image;

		[SerializeField]
		protected RectTransform _normalBlock;

		[SerializeField]
		protected RectTransform _lockedBlock;

		[SerializeField]
		protected PriceElement[] _resources;

		[SerializeField]
		protected SpecialButton _curButton;

		[SerializeField]
		protected SpritesMap _spritesMap;

		[SerializeField]
		protected Color _frameLockedColor = Color.gray;

		[SerializeField]
		protected Color _nameLockedColor = Color.black;

		[SerializeField]
		protected Color _descLockedColor = Color.black;

		[SerializeField]
		protected Color _imageLockedColor = Color.gray;

		[SerializeField]
		protected Color _nameAvailableColor;

		[SerializeField]
		protected Color _deskAvailableColor;

		/// <summary>
		/// Normally taken from the map model by def type; for locked areas it is the current level
		/// plus one.
		/// </summary>
		private int _itemsCount;

		private int _itemsLimit;

		/// <summary>
		/// Level that the limit-controlling building must reach; lock messages show it plus one.
		/// </summary>
		protected int _requiredLimitControllingBuildingLevel;

		private int _currentLimitControllingBuildingLevel;

		protected IDataCenter _dataCenter;

		protected IGuiManager _guiManager;

		protected ISharedLogic _logic;

		/// <summary>
		/// Flags left unmet by the last restriction check; InitLockView treats None as meaning the
		/// limit alone caused the lock.
		/// </summary>
		private RestrictionFlags _usatisfiedRestrictionFlags;

		public PlayerResources Cost { get; private set; }

		public bool Locked { get; private set; }

		public string LockedInfo => _lockedText.text;

		public int Count => _itemsCount;

		public int Limit => _itemsLimit;

		/// <summary>
		/// Must be called before Init, which reads the data center and logic and, through
		/// UpdateStatusIcon, the market manager.
		/// </summary>
		public void SetEnvironment(IDataCenter dataCenter, IGuiManager guiManager, MarketManager marketManager, ISharedLogic logic)
		{
			_dataCenter = dataCenter;
			_guiManager = guiManager;
			_marketManager = marketManager;
			_logic = logic;
		}

		public override void Init(MarketElementData element)
		{
			base.Init(element);
			// Clears any desaturation left from a previous locked state before the lock state is
			// recomputed.
			DesaturateItem(false);
			PlayerResources deficitResources = new PlayerResources();
			// In the carrier state the cost is the clan build cost, checked against clan
			// resources; otherwise it is the player build cost, using the mine's research level
			// for mine defs and level 0 for all others.
			if (GameStateTools.IsCarrier(GameStateManager.GameState))
			{
				Cost = base.Data.Def.GetClanBuildCost();
				_dataCenter.ClanManager.Resources.IsEnough(Cost, out deficitResources);
			}
			else
			{
				int level = ((base.Data.Def as lanvetor.evtedor.defData.MineDef == null) ? 0 : _dataCenter.ResearchModel.GetMineLevel(base.Data.DefId));
				Cost = base.Data.Def.GetBuildCost(level);
				_dataCenter.PlayerModel.IsResourcesEnough(Cost, out deficitResources);
			}
			if (base.Data.Def.materialBuildCost != null)
			{
				PlayerResources materialDeficit = PlayerResources.Create(new MaterialSpendTool(base.Data.Def.materialBuildCost, _logic).GetDeficitResources());
				// Adds the material deficit to the resource deficit, or uses it alone when that
				// deficit is null.
				deficitResources = ((deficitResources != null) ? (deficitResources + materialDeficit) : materialDeficit);
			}
			_itemsLimit = GetItemsLimit();
			_requiredLimitControllingBuildingLevel = GetRequiredLimitControllingBuildingLevel();
			// Must follow the two assignments above, since it compares the current count with the
			// limit.
			RecheckLimitsState();
			Init(deficitResources);
			if (base.Data.Def is lanvetor.evtedor.defData.LockedAreaDef)
			{
				Clicked = null;
				Clicked += OnCleanerClicked;
				// First throws if the map holds no ClanLockedAreaModel.
				ClanLockedAreaModel lockedAreaModel = _dataCenter.MapModel.GetMapItems<ClanLockedAreaModel>().First();
				InitLockedAreaItem(lockedAreaModel);
			}
		}

		public override void Clear()
		{
			base.Clear();
			PriceElement[] resources = _resources;
			foreach (PriceElement priceElement in resources)
			{
				priceElement.gameObject.SetActive(false);
			}
		}

		protected virtual int GetRequiredLimitControllingBuildingLevel()
		{
			return base.Data.RequiredLevel;
		}

		protected virtual int GetCurrentLimitControllingBuildingLevel()
		{
			if (GameStateTools.IsCarrier(GameStateManager.GameState))
			{
				return _dataCenter.MapModel.HeadquartersModel.Level;
			}
			return _dataCenter.MapModel.OwnHeadquartersLevel;
		}

		protected virtual string GetLimitControllingBuildingUpgradeRequiredText()
		{
			if (GameStateTools.IsCarrier(GameStateManager.GameState))
			{
				return "clanheadquarters_upgrade_required";
			}
			return "headquarters_upgrade_required";
		}

		protected virtual int GetItemsLimit()
		{
			return _dataCenter.MapModel.GetMapItemsLimit(base.Data.Def.type);
		}

		protected virtual int GetItemsCount()
		{
			return _dataCenter.MapModel.GetMapItemsCountByType(base.Data.Def.type);
		}

		private void Init(PlayerResources deficitResources)
		{
			// Captured here so that InitLockView compares it with the required level.
			_currentLimitControllingBuildingLevel = GetCurrentLimitControllingBuildingLevel();
			_curButton.TutorialName = base.Data.DefId;
			_nameText.text = base.Data.Def.GetFormattedName().ToUpperInvariant();
			_descText.text = Locale.TryGet(base.Data.Def.shortDesc);
			IResource<Sprite> resource = ResourceStorage.Instance.Get<Sprite>(base.Data.Def.icon);
			if (resource != null)
			{
				resource.GetAsset(delegate(Sprite sprite)
				{
					// The element may be destroyed before the sprite arrives, so the callback
					// checks the image first.
					if (!(_image == null))
					{
						_image.sprite = sprite;
						_image.enabled = true;
					}
				});
			}
			_normalBlock.gameObject.SetActive(!Locked);
			_lockedBlock.gameObject.SetActive(Locked);
			if (Locked)
			{
				InitLockView();
			}
			else
			{
				InitNormalView(deficitResources);
			}
			UpdateStatusIcon();
		}

		private void OnCleanerClicked(MapItemElement marketElement)
		{
			// A locked element only shows its lock message, if any, and starts no upgrade.
			if (marketElement.Locked)
			{
				if (!string.IsNullOrEmpty(marketElement.LockedInfo))
				{
					_guiManager.ShowAlert(marketElement.LockedInfo);
				}
				return;
			}
			ClanLockedAreaModel lockedAreaModel = _dataCenter.MapModel.GetMapItems<ClanLockedAreaModel>().First();
			// In the carrier state, a clan map restriction that forbids editing carrier items
			// shows an alert instead of upgrading.
			if (GameStateTools.IsCarrier(GameStateManager.GameState) && !_dataCenter.ClanManager.GetSelfMapRestriction().CanEditCarrierItems())
			{
				_guiManager.ShowAlert(Locale.TryGet("buiding_locked_during_war"));
				return;
			}
			lockedAreaModel.Upgrade(_guiManager);
			// After starting the upgrade, requests the market screen from the GUI manager and
			// closes it.
			_guiManager.TryGet<ScreenMarket>(delegate(ScreenMarket screenMarket)
			{
				screenMarket.Close();
			});
		}

		private void InitLockedAreaItem(ClanLockedAreaModel lockedAreaModel)
		{
			Cost = lockedAreaModel.Def.GetClanUpgradeCost(lockedAreaModel.Level);
			_dataCenter.ClanManager.Resources.IsEnough(Cost, out PlayerResources deficitResources);
			// Shows the next level against the level count, e.g. level 2 of 5 levels shows 3/5.
			_itemsCount = lockedAreaModel.Level + 1;
			_itemsLimit = lockedAreaModel.Def.levels.Length;
			_requiredLimitControllingBuildingLevel = _dataCenter.MapModel.GetRequiredHeadquartersLevel(lockedAreaModel.Def.type, _itemsLimit + 1);
			IResource<Sprite> resource = ResourceStorage.Instance.Get<Sprite>(base.Data.Def.icon);
			resource.GetAsset(delegate(Sprite sprite)
			{
				_image.sprite = sprite;
				_image.enabled = true;
			});
			Locked = false;
			// The lock depends only on the current level's upgrade restriction, overriding the
			// limit-based lock set by RecheckLimitsState in Init. The locked branch lets Init
			// build the locked view, then replaces its text with a clan headquarters requirement
			// when that is above the current level, e.g. a value of 3 displays as 4.
			if (!_dataCenter.RestrictionManager.IsRestrictionSatisfied(lockedAreaModel.Def.levels[lockedAreaModel.Level].upgrade.restriction, out RestrictionFlags _))
			{
				Locked = true;
				Init(deficitResources);
				_normalBlock.gameObject.SetActive(!Locked);
				_lockedBlock.gameObject.SetActive(Locked);
				if (lockedAreaModel.Def.levels[lockedAreaModel.Level].upgrade.restriction.HasClanHeadquartersRestriction(out int value) && value > _currentLimitControllingBuildingLevel)
				{
					_lockedText.text = Locale.TryGet("clanheadquarters_upgrade_required", value + 1);
				}
				DesaturateItem(true);
			}
			else
			{
				Init(deficitResources);
			}
		}

		public void OnClick()
		{
			if (Clicked != null)
			{
				Clicked(this);
			}
		}

		private void InitLockView()
		{
			// Equal levels with no unmet restriction mean the building limit is reached; otherwise
			// the message asks for required level plus one.
			if (_currentLimitControllingBuildingLevel == _requiredLimitControllingBuildingLevel && _usatisfiedRestrictionFlags == RestrictionFlags.None)
			{
				_lockedText.text = Locale.TryGet("maximum_buildings_reached_info");
			}
			else
			{
				_lockedText.text = Locale.TryGet(GetLimitControllingBuildingUpgradeRequiredText(), _requiredLimitControllingBuildingLevel + 1);
			}
			DesaturateItem(true);
		}

		private void DesaturateItem(bool enable)
		{
			GuiEffect.DesaturateEnable(enable, base.gameObject, this);
		}

		protected virtual List<KeyValuePair<string, int>> GetCostList()
		{
			return Cost.GetDataSorted();
		}

		protected virtual void InitResourcesView(PlayerResources deficitResources = null)
		{
			// Fills slots in sorted cost order; costs beyond the number of slots are not shown,
			// and a slot is marked when its key appears in the deficit.
			List<KeyValuePair<string, int>> costList = GetCostList();
			int slotIndex = 0;
			foreach (KeyValuePair<string, int> item in costList)
			{
				if (slotIndex >= _resources.Length)
				{
					break;
				}
				Sprite sprite = null;
				if (_logic.Defs.heroBoostConsumables.ContainsKey(item.Key))
				{
					lanvetor.evtedor.defData.HeroBoostConsumableDef heroBoostConsumableDef = _logic.Defs.heroBoostConsumables[item.Key];
					IResource<Sprite> resource = ResourceStorage.Instance.Get<Sprite>(heroBoostConsumableDef.icon);
					// Asset is read synchronously; when it is still null, the sprite map provides
					// the icon instead.
					sprite = resource.Asset;
				}
				_resources[slotIndex].Init((!(sprite == null)) ? sprite : _spritesMap.GetSprite(item.Key), item.Value, deficitResources?.GetData().ContainsKey(item.Key) ?? false);
				_resources[slotIndex].gameObject.SetActive(value: true);
				slotIndex++;
			}
		}

		protected virtual void InitNormalView(PlayerResources deficitResources = null)
		{
			InitResourcesView(deficitResources);
			if (_countText != null)
			{
				_countText.text = $"{_itemsCount}/{_itemsLimit}";
			}
			if (base.Data.Def.buildDuration.HasValue)
			{
				// The duration is treated as milliseconds, and the block is hidden when the def
				// has none.
				_durationText.text = Converter.MsToFormatedString((long)base.Data.Def.buildDuration.Value);
			}
			_durationBlock.SetActive(base.Data.Def.buildDuration.HasValue);
		}

		private void OnDestroy()
		{
			Clicked = null;
		}

		protected override string GetMarketManagerName()
		{
			return base.Data.Def.name;
		}

		protected override MarketType GetMarketManagerType()
		{
			return MarketManager.GetType(base.Data.Def.marketType);
		}

		public void RecheckLimitsState()
		{
			_itemsCount = GetItemsCount();
			// Locks once the count reaches the limit, e.g. 3 of 3; a failed def restriction also
			// locks and records the unmet flags.
			Locked = (_itemsCount >= _itemsLimit);
			_usatisfiedRestrictionFlags = RestrictionFlags.None;
			if (base.Data.Def.restriction != null)
			{
				Locked |= !_dataCenter.RestrictionManager.IsRestrictionSatisfied(base.Data.Def.restriction, out _usatisfiedRestrictionFlags);
			}
		}
	}
}
