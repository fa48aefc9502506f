/*
 * Shows one carousel entry in a hero selection list. The entry is an owned hero, a hero known only
 * by def id, a chest, or an add-hero slot, each using its own block of the prefab. SetEnvironment
 * supplies the services, the target action settings and the disabler, and must run before
 * Init(ScreenHeroSelectData), which picks a branch from the runtime type of the data. Highlight
 * and hero slot subscriptions made during Init are removed in ClearOnDestroy, which Reinit,
 * Dispose and OnDestroy all reach. OnClick routes a tap to whatever the item was set up to show.
 */
using System;
using Evtedor.Gui.Data.Heroes;
using Elravan.Locale;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers.ChestInfo;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils.GuiEffect;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroSelectItem : MarketElementBase, IChestInfoItem, ICarouselItem<ScreenHeroSelectData>, IDisposable
	{
		[SerializeField]
		private SpecialButton _mainButton;
		[SerializeField]
		private Image _back;
		[SerializeField]
		private RectTransform _heroBlock;
		[SerializeField]
		private RectTransform _emptyBlock;
		[SerializeField]
		private Text _emptyBlockText;
		[SerializeField]
		private Text _disabledText;
		[SerializeField]
		private GameObject _infoButton;
		[SerializeField]
		private Image _statusImage;
		[SerializeField]
		private Image _blackout;
		[SerializeField]
		private HeroCardInfoMediator _heroInfo;
		[SerializeField]
		private SpritesMap _spriteMap;
		[SerializeField]
		private RectTransform _chestBlock;
		[SerializeField]
		private Image _chestImage;
		[SerializeField]
		private Text _chestCountText;
		[SerializeField]
		private Text _chestName;
		[SerializeField]
		private Image _statusIcon;
		[SerializeField]
		private Text _chestDescription;

		private ISharedLogic _sharedLogic;
		private IDataCenter _dataCenter;
		private IGuiManager _guiManager;
		private HeroModel _hero;
		private HeroActionData _heroActionData;
		/// <summary>
		/// Non-null marks the item as disabled; OnClick then reports this text instead of
		/// selecting.
		/// </summary>
		private string _disableReason = null;
		/// <summary>
		/// Passed on to InfoHeroDialog.Init by ShowInfo.
		/// </summary>
		private int? _replaceHero;
		private HeroActionData _targetHeroActionData;
		private Action<string> _chestCallback;
		private bool _showInfoButton = true;
		private bool _highlighted;
		/// <summary>
		/// Key under which the glow material is set and later reset for this item.
		/// </summary>
		private readonly object _highlightToken = new object();
		/// <summary>
		/// Returns a reason key for Locale.TryGet when a hero cannot be picked, or null when it
		/// can.
		/// </summary>
		private Func<HeroData, string> _heroDisabler;

		public int HeroId { get; private set; }

		public string DefId { get; private set; }

		public event Action<int, HeroActionData> OnHero;

		public event Action<string> OnHeroDef;

		public event Action<HeroSelectItem, HeroModel> OnDisabled;

		public event Action OnAddHero;

		public void Init(ISharedLogic sharedLogic, IGuiManager guiManager, ChestItemData item)
		{
			// Chest contents show an unowned hero at the chest item's fuse count and level, with
			// no info button.
			Init(sharedLogic, guiManager, item.DefId, false, item.FuseCount, item.HeroLevel, false);
		}

		public ScreenHeroSelectData Data { get; private set; }

		public RectTransform Rect => (RectTransform)transform;
		
		public LayoutElement LayoutElement => GetComponent<LayoutElement>();

		/// <summary>
		/// Toggles the Button component itself, not its interactable flag; does nothing when the
		/// object has no Button.
		/// </summary>
		public void EnableButton(bool enable)
		{
			Button button = GetComponent<Button>();
			if (button != null)
			{
				button.enabled = enable;
			}
		}

		/// <summary>
		/// Must be called before Init(ScreenHeroSelectData), which reads the target action data and
		/// the disabler set here.
		/// </summary>
		public void SetEnvironment(ISharedLogic sharedLogic, IGuiManager guiManager, IDataCenter dataCenter, HeroActionData targetHeroActionData, Action<string> chestCallback, Func<HeroData, string> heroDisabler)
		{
			_heroDisabler = heroDisabler;
			_guiManager = guiManager;
			_sharedLogic = sharedLogic;
			_dataCenter = dataCenter;
			_targetHeroActionData = targetHeroActionData;
			_chestCallback = chestCallback;
		}

		/// <summary>
		/// Clear drops the event subscriptions first, so Init adding them again leaves no duplicate
		/// handlers. This method is also subscribed to the owned hero's slot change.
		/// </summary>
		public void Reinit()
		{
			Clear();
			Init(Data);
		}

		public void Init(ScreenHeroSelectData data)
		{
			Data = data;
			Data.HighlightChanged += HighlightItem;
			// Applies the current highlight at once instead of waiting for the next change.
			HighlightItem(Data.Highlight);
			
			HeroData heroData = data as HeroData;
			if (heroData != null)
			{
				string defId;
				// A HeroId of -1 means the entry has no owned hero and is shown by def id only.
				if (heroData.HeroId == -1)
				{
					Init(_sharedLogic, _guiManager, heroData.DefId, false, 0, 0, heroData.ShowInfoButton);
					gameObject.name = heroData.DefId;
					defId = heroData.DefId;
				}
				else
				{
					// An optional selector may override the hero's action type for this screen;
					// without one, the model's stored type stays.
					HeroActionType? heroActionType = _targetHeroActionData.HeroActionTypeSelector != null
						? _targetHeroActionData.HeroActionTypeSelector.Invoke(heroData)
						: null;
					Init(_sharedLogic, _guiManager, _dataCenter, heroData.HeroId, _heroDisabler, heroData.ShowInfoButton, _targetHeroActionData.ReplacingHeroId, heroActionType);
					Hero hero = _sharedLogic.Data.self.heroes[heroData.HeroId];
					gameObject.name = hero.defId;
					defId = hero.defId;
				}

				UpdateBackground(_sharedLogic.Defs.heroes[defId].GetHeroRareType());

				// Every hero entry goes through the disabler; a non-null key is localized and
				// greys the item out.
				string reason = _heroDisabler(heroData);
				if (reason != null)
				{
					Disable(Locale.TryGet(reason));
				}
				return;
			}
			
			ChestData chestData = data as ChestData;
			if(chestData != null)
			{
				InitChest(chestData.DefId, chestData.Count);
				gameObject.name = chestData.DefId;
				return;
			}

			// Last case; data of any other type falls through with only the highlight applied.
			AddHeroData addHeroData = data as AddHeroData;
			if (addHeroData != null)
			{
				InitAddHero();
				return;
			}
		}

		private void UpdateBackground(string rareType)
		{
			_back.sprite = _spriteMap.GetSprite(rareType);
		}

		private void HighlightItem(bool enable)
		{
			// _highlighted keeps the material from being applied or reset twice when the same
			// state arrives again.
			if (!_highlighted && enable)
			{
				_highlighted = true;
				GuiEffect.SetCustomMaterial(_back.gameObject, _highlightToken, Resources.Load<Material>("Materials/TutorialButtonGlow"));
			}
			else if (_highlighted && !enable)
			{
				_highlighted = false;
				GuiEffect.Reset(_back.gameObject, _highlightToken);
			}
			
			// Refreshed on every call because the tutorial name gets a prefix while Data is
			// highlighted.
			SetTutorialMainButtonName();
		}

		public void Clear()
		{
			// Falls back to the common background before releasing state.
			UpdateBackground("common");
			ClearOnDestroy();
		}

		/// <summary>
		/// Undoes what the Init overloads and Disable set up. Data itself is kept so Reinit can
		/// build from it again.
		/// </summary>
		private void ClearOnDestroy()
		{
			if (_hero != null)
			{
				_heroInfo.Clear();

				_hero.HeroNpcChainSlotIdChanged -= Reinit;
				_hero = null;
			}
			if (_heroActionData != null)
			{
				_heroActionData = null;
			}
			if (_disableReason != null)
			{
				_disableReason = null;
				if (_disabledText != null)
				{
					_disabledText.text = string.Empty;
					_disabledText.gameObject.SetActive(false);
				}
				// Pairs with the desaturation that Disable applies under the same token.
				GuiEffect.Reset(gameObject, this);
			}
			if (Data != null)
			{
				Data.HighlightChanged -= HighlightItem;
				// Removes any glow left on the background.
				HighlightItem(false);
			}
		}

		/// <summary>
		/// Unlike Usubscribe, only OnDisabled is cleared here; the other events keep their
		/// handlers.
		/// </summary>
		public void Dispose()
		{
			ClearOnDestroy();
			OnDisabled = null;
		}

		public void Usubscribe()
		{
			OnAddHero = null;
			OnHero = null;
			OnHeroDef = null;
			OnDisabled = null;
		}

		/// <summary>
		/// Sets up an unowned hero by def id. maxLevel shows the highest boost and fuse entries
		/// instead of the given level and fuse count.
		/// </summary>
		public void Init(ISharedLogic sharedLogic, IGuiManager guiManager, string defId, bool maxLevel = false, int fuseCount = 0, int heroLevel = 0, bool showInfoButton = false)
		{
			_sharedLogic = sharedLogic;
			_guiManager = guiManager;
			DefId = defId;
			_emptyBlock.gameObject.SetActive(false);
			_chestBlock.gameObject.SetActive(false);
			_heroBlock.gameObject.SetActive(true);

			if (maxLevel)
			{
				HeroBoostDef[] boostLevels = _sharedLogic.Defs.heroBoostLevels;
				// Example: with 10 boost levels and 6 fuses, the hero is shown at boost index 9
				// and fuse index 5.
				int boostLevel = boostLevels.Length - 1;
				int fuseLevel = _sharedLogic.Defs.heroFuses.Length - 1;
				_heroInfo.InitUnownedHero(_sharedLogic, DefId, boostLevel, fuseLevel);
			}
			else
			{
				_heroInfo.InitUnownedHero(_sharedLogic, DefId, heroLevel, fuseCount);
			}

			if (_blackout != null)
			{
				// Gives this item its own material instance, so later edits to it stay off the
				// shared asset and other items.
				Material material = Instantiate(_blackout.material);
				material.name = _blackout.material + "_COPY";
				_blackout.material = material;
			}
			_showInfoButton = showInfoButton;
			// Unlike the owned overload, this both shows and hides the info button.
			_infoButton.gameObject.SetActive(_showInfoButton);
			
			InitHeroActionData();

			UpdateStatusIcon();
		}

		/// <summary>
		/// Sets up an owned hero from the model by id and subscribes Reinit to its slot change;
		/// ClearOnDestroy removes that subscription.
		/// </summary>
		public void Init(ISharedLogic sharedLogic, IGuiManager guiManager, IDataCenter dataCenter, int heroId, Func<HeroData, string> heroDisabler, bool showInfoButton = true, int? replaceHero = null, HeroActionType? heroActionType = null)
		{
			_replaceHero = replaceHero;
			_sharedLogic = sharedLogic;
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			_heroDisabler = heroDisabler;
			HeroId = heroId;
			_hero = _dataCenter.HeroesModel.Heroes[HeroId];
			
			_hero.HeroNpcChainSlotIdChanged += Reinit;
			SetTutorialMainButtonName();
			SetTutorialInfoButtonName();
			
			_heroActionData = _dataCenter.HeroesModel.GetHeroAction(HeroId);
			// The screen's chosen type replaces the type on the action data returned by the model.
			if (heroActionType != null)
			{
				_heroActionData.Type = heroActionType.Value;
			}

			_emptyBlock.gameObject.SetActive(false);
			_chestBlock.gameObject.SetActive(false);
			_heroBlock.gameObject.SetActive(true);
				
			_showInfoButton = showInfoButton;
			// Only hides; when true, the info button keeps whatever active state it had.
			if (!_showInfoButton)
			{
				_infoButton.gameObject.SetActive(false);
			}
			
			// Clan war or rare comparers, or a hero whose action is NpcChain, turn on the clan
			// battle flag of the card info.
			bool isClanBattle = _targetHeroActionData.HeroComparer is ClanWarHeroComparer || _targetHeroActionData.HeroComparer is RareHeroComparer || _heroActionData.Type == HeroActionType.NpcChain;
			_heroInfo.InitOwnedHero(_sharedLogic, _dataCenter, _hero.Id, false, isClanBattle);
			
			InitHeroActionData();

			UpdateStatusIcon();

			// Runs after UpdateStatusIcon, so the new-status icon is decided before View is
			// called.
			_hero.View();
		}

		public void InitAddHero()
		{
			_heroBlock.gameObject.SetActive(false);
			_chestBlock.gameObject.SetActive(false);
			_emptyBlock.gameObject.SetActive(true);
			_emptyBlockText.text = Locale.TryGet("add_hero");
			_back.sprite = _spriteMap["common"];
		}

		/// <summary>
		/// Example: def id archer with hero id 12 gives HeroButton-archer-12, or
		/// Highlighted-HeroButton-archer-12 while Data is highlighted. Skipped for entries without
		/// an owned hero.
		/// </summary>
		private void SetTutorialMainButtonName()
		{
			if (_hero == null)
			{
				return;
			}
			_mainButton.TutorialName = "HeroButton-" + _hero.Data.defId + "-" + HeroId;
			if (Data != null && Data.Highlight)
			{
				_mainButton.TutorialName = "Highlighted-" + _mainButton.TutorialName;
			}
		}
		
		/// <summary>
		/// Needs _hero, so it is called only from the owned-hero Init.
		/// </summary>
		private void SetTutorialInfoButtonName()
		{
			SpecialButton specialButton = _infoButton.GetComponent<SpecialButton>();
			specialButton.TutorialName = "HeroInfoButton-" + _hero.Data.defId + "-" + HeroId;
		}

		private void InitChest(string chestId, int count)
		{
			_heroBlock.gameObject.SetActive(false);
			_emptyBlock.gameObject.SetActive(false);
			_chestBlock.gameObject.SetActive(true);
			
			ChestDef chestDef = _sharedLogic.Defs.chests[chestId];
			// The icon is loaded by the def's icon key, and the image is resized to the sprite's
			// native size.
			_chestImage.sprite = Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(chestDef.icon).Asset;
			_chestImage.SetNativeSize();
			_chestCountText.text = count.ToString();
			_chestName.text = Locale.TryGet(chestDef.name);
			_chestDescription.text = Locale.TryGet(chestDef.desc);
			_back.sprite = _spriteMap["common"];
		}

		public void OnDestroy()
		{
			OnHero = null;
			OnAddHero = null;
			ClearOnDestroy();
		}

		private void InitHeroActionData()
		{
			// The badge is hidden first, so action types outside the listed cases show none.
			_statusImage.sprite = null;
			_statusImage.gameObject.SetActive(false);
			if (_heroActionData != null)
			{
				switch (_heroActionData.Type)
				{
					case HeroActionType.Base:
						_statusImage.gameObject.SetActive(true);
						_statusImage.sprite = _spriteMap.GetSprite("base");
						break;
					case HeroActionType.Squad:
						_statusImage.gameObject.SetActive(true);
						_statusImage.sprite = _spriteMap.GetSprite("squad");
						break;
					case HeroActionType.Mine:
						_statusImage.gameObject.SetActive(true);
						_statusImage.sprite = _spriteMap.GetSprite("mines");
						break;
					case HeroActionType.Carrier:
						_statusImage.gameObject.SetActive(true);
						_statusImage.sprite = _spriteMap.GetSprite("carrier");
						break;
					case HeroActionType.NpcChain:
						_statusImage.gameObject.SetActive(true);
						_statusImage.sprite = _spriteMap.GetSprite("npc_chain");
						break;
				}
			}
		}

		/// <summary>
		/// Checks in order: disabled state, owned hero, def-only hero, chest, add-hero slot. The
		/// first match handles the tap and returns.
		/// </summary>
		public void OnClick()
		{
			if (_disableReason != null)
			{
				// A subscriber to OnDisabled replaces the default alert.
				if (OnDisabled != null)
				{
					OnDisabled(this, _hero);
				}
				else
				{
					_guiManager.ShowAlert(_disableReason);
				}
				return;
			}
			
			if (_hero != null)
			{
				if (OnHero != null)
				{
					OnHero(HeroId, _heroActionData);
				}
				return;
			}

			HeroData heroData = Data as HeroData;
			if (heroData != null)
			{
				if (!string.IsNullOrEmpty(heroData.DefId) && OnHeroDef != null)
				{
					OnHeroDef(heroData.DefId);
				}
				return;
			}

			ChestData chestData = Data as ChestData;
			if (chestData != null)
			{
				// Each tap creates a new manager; the optional chest callback gets the chest def
				// id once opening completes.
				OpenChestManager manager = new OpenChestManager(_sharedLogic, _guiManager, _dataCenter);
				if (_chestCallback != null)
				{
					manager.Complete += () => _chestCallback(chestData.DefId);
				}
				manager.OpenChest(chestData.DefId);
				return;
			}

			AddHeroData addHeroData = Data as AddHeroData;
			if (addHeroData != null && OnAddHero != null)
			{
				OnAddHero();
				return;
			}
		}
		
		/// <summary>
		/// Owned heroes open the hero info dialog over all of the player's heroes. Def-only heroes
		/// open the presentation screen, which shows rare hero def selection when closed.
		/// </summary>
		public void ShowInfo()
		{
			if (_hero != null)
			{
				_guiManager.ShowDialog<InfoHeroDialog>().Init(HeroId, _sharedLogic.Data.self.heroes.Values, true, true, _replaceHero);
			}
			else
			{				
				var dialog = _guiManager.ShowDialog<ScreenHeroPresentation>(true);
				dialog.Init(DefId, null, true);
				dialog.CloseCallback += () => _guiManager.ShowRareHeroDefSelectionScreen(_dataCenter);
			}
		}

		public void SpeedUpHero()
		{
			_guiManager.ShowHeroSpeedupDialog(_hero);
		}

		/// <summary>
		/// The reason is shown as is, so callers pass text that is already localized, as Init does.
		/// </summary>
		public void Disable(string reason)
		{
			_disableReason = reason;
			_disabledText.text = reason;
			_disabledText.gameObject.SetActive(true);
			GuiEffect.Desaturate(gameObject, this, true);
		}

		public void Blackout(float blackout)
		{
			// Example: 0.5 shows the overlay as white at half alpha; zero or less hides it.
			if (blackout > 0)
			{
				_blackout.gameObject.SetActive(true);
				_blackout.color = new Color(1, 1, 1, blackout);
			}
			else
			{
				_blackout.gameObject.SetActive(false);
			}
		}
		
		public void UpdateContent()
		{
			UpdateStatusIcon();
		}

		private void UpdateStatusIcon()
		{
			// The icon always uses the status_new sprite; only its visibility changes.
			_statusIcon.sprite = _spriteMap.GetSprite("status_new");
			if (_hero != null && _hero.IsNew())
			{
				_statusIcon.enabled = true;
			}
			else if (_dataCenter != null && !String.IsNullOrEmpty(DefId) && !PlayerPrefs.HasKey(DefId + "_rare_viewed"))
			{
				// A def-only hero without the DefId_rare_viewed PlayerPrefs key shows the icon
				// when its restriction is met or when it has none.
				HeroDef heroDef = _dataCenter.Defs.heroes[DefId];
				RestrictionsDef restrictionsDef = heroDef.restriction;
				bool restrictionsSatisfied = true;
				if (restrictionsDef != null)
				{
					restrictionsSatisfied = _dataCenter.RestrictionManager.IsRestrictionSatisfied(restrictionsDef);
				}
				_statusIcon.enabled = restrictionsSatisfied;
			}
			else
			{
				// Reached for owned heroes that are not new, and for def-only items that have no
				// data center or are already viewed.
				_statusIcon.enabled = false;
			}
		}
	}
}
