/*
 * Displays one entry of the daily reward chain. InitRewardItem takes the first entry of the first
 * non-null reward collection, checked in the order resources, chests, consumables, heroes, hero
 * parts. It loads that entry's image asynchronously and sets the tooltip and quantity badge. For a
 * positive day it compares the entry with the player's streak and claimed ids. Claimed and
 * available looks are GuiEffect changes keyed by this item, which Clear resets.
 */
using System;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
	public class DailyRewardItem : MonoBehaviour
	{
		[SerializeField] private Image _itemImage;
		[SerializeField] private Text _claimText;
		[SerializeField] private Image _claimBack;
		[SerializeField] private ButtonHelpTooltip _buttonHelpTooltip;
		[SerializeField] private Text _quantityText;
		[SerializeField] private Image _quantityBack;
		[SerializeField] private Image _heroPartsBack;

		[SerializeField] private Image _claimedImage;
		[SerializeField] private Image _backgroundImage;
		[SerializeField] private Material _availableToClaimMaterial;
		[SerializeField] private Sprite _realRewardSprite;
		[SerializeField] private GameObject _grabResourceEffectPrefab;
		[SerializeField] private ColorsMap _colorsMap;

		private IResource<Sprite> _spriteLoader;

		public bool IsReadyToClaim { get; private set; }
		public int RewardId { get; private set; }
		public int RowIndex { get; private set; }

		public ChainEventRewardDef RewardDef { get; private set; }
		public event Action<DailyRewardItem> ClickCallback;

		/// <summary>
		/// day doubles as RewardId. The default of -1 skips both the day label and the claim-state
		/// check, which the panel initialisers rely on.
		/// </summary>
		public void InitRewardItem(ISharedLogic logic, ChainEventRewardDef reward, int day = -1, int rowIndex = -1)
		{
			RewardDef = reward;
			RewardId = day;
			RowIndex = rowIndex;

			if (_heroPartsBack != null)
			{
				_heroPartsBack.gameObject.SetActive(false);
			}

			// Stays 0 for hero rewards, so their quantity badge is hidden.
			var quantity = 0;
			if (reward.resources != null)
			{
				quantity = reward.resources.First().Value;
				// Resource rewards show the fixed _realRewardSprite; the resource key itself is
				// not read.
				HandleRealReward();
			}
			else if (reward.chests != null)
			{
				var chestRewardData = reward.chests.First();
				string spritePath = logic.Defs.chests[chestRewardData.Key].icon;
				SetImageFromResourceStorage(spritePath);

				SetButtonHelpTooltip(logic.Defs.chests[chestRewardData.Key].desc);
				quantity = chestRewardData.Value;
			}
			else if (reward.consumables != null)
			{
				var pair = reward.consumables.First();
				var consumableDef = logic.Defs.heroBoostConsumables[pair.Key];
				SetImageFromResourceStorage(consumableDef.icon);

				// Medal consumables get a fixed text key instead of the item description.
				SetButtonHelpTooltip(consumableDef.IsMedal() ? "heroes_select_goto_boost_dialog_title" : consumableDef.desc);
				quantity = pair.Value;
			}
			else if (reward.heroes != null)
			{
				var heroReward = reward.heroes.First();
				var sprite = logic.Defs.heroes[heroReward.defId].dailyRewardIcon;
				SetImageFromResourceStorage(sprite);
			}
			else if (reward.heroParts != null)
			{
				var partReward = reward.heroParts.First();
				SetImageFromResourceStorage(logic.Defs.heroes[partReward.Key].smallIcon);
				if (_heroPartsBack != null)
				{
					_heroPartsBack.gameObject.SetActive(true);
				}

				SetButtonHelpTooltip(Locale.TryGet("heroes_label_text_heropart",
					Locale.TryGet(logic.Defs.heroes[partReward.Key].name)));

				quantity = partReward.Value;
			}

			_quantityText.text = Locale.TryGet("daily_reward_chain_item_quantity_prefix", quantity);
			// The badge shows only for amounts above one: 3 chests show it, a single chest does
			// not.
			_quantityBack.gameObject.SetActive(quantity > 1);

			if (day > 0)
			{
				_claimText.text = Locale.TryGet("daily_reward_item_day_label", day);
				CheckItemState(logic);
			}
		}

		public void OnClick()
		{
			if (ClickCallback != null)
			{
				ClickCallback(this);
			}
		}

		public void InitPanelRewardItem(ISharedLogic logic, int maxRewardIdKeyInTable)
		{
			_claimText.text = Locale.TryGet("free_daily_reward_panel_label", maxRewardIdKeyInTable);
			// rewardTable maps the panel key to a reward id, which then indexes rewards.
			// InitRewardItem is called without a day, so the label set above is kept.
			var reward = logic.Defs.dailyRewardsChain.rewards[logic.Defs.dailyRewardsChain.rewardTable[maxRewardIdKeyInTable]];
			InitRewardItem(logic, reward);
		}

		/// <summary>
		/// Sets only the label and the chest sprite. Tooltip, quantity and claim state keep
		/// whatever they held.
		/// </summary>
		public void InitPanelChestItem(ISharedLogic logic, string chestId)
		{
			_claimText.text = Locale.TryGet("free_chest_claim_chest");
			var spritePath = logic.Defs.chests[chestId].icon;
			SetImageFromResourceStorage(spritePath);
		}

		public void CheckItemState(ISharedLogic logic)
		{
			// && binds before ||, so the item shows as claimed when its id is in claimedIds, or
			// when it was already ready and the streak is now below its day. Otherwise it becomes
			// claimable once the streak reaches its day, for example streak 4 with day 4. When
			// neither holds, nothing changes.
			if (IsReadyToClaim && RewardId > logic.Data.self.dailyRewardsChainData.streakCount
			    || logic.Data.self.dailyRewardsChainData.claimedIds.Contains(RewardId))
			{
				SetAsClaimed();
			}
			else if (logic.Data.self.dailyRewardsChainData.streakCount >= RewardId)
			{
				SetAsAvailableToClaim();
			}
		}

		public void Clear()
		{
			IsReadyToClaim = false;
			GuiEffect.Reset(gameObject, this);
			if (_backgroundImage != null)
			{
				_backgroundImage.color = Color.white;
			}

			_claimText.color = _colorsMap["defaultLabelColor"];
		}

		public void ShowRealRewardAnimation()
		{
			// Needs a resource reward: First() throws when resources is empty.
			var value = RewardDef.resources.First().Value;

			if (_grabResourceEffectPrefab != null)
			{
				var topCanvas = UnityEngine.Object.FindObjectOfType<TopCanvas>();
				var fx = _grabResourceEffectPrefab.InstantiateInParent<GrabResourceGuiEffect>(topCanvas.transform, false);
				fx.Init("real", "+" + value.ToString());
				var pos = new Vector3[4];

				// GetWorldCorners puts the bottom-left corner at index 0. Its viewport position, 0
				// to 1 on each axis, scaled by the canvas size gives canvas pixels: (0.25, 0.5) on
				// a 1920x1080 canvas gives (480, 540).
				_claimText.rectTransform.GetWorldCorners(pos);

				var posInViewport = (Vector2)CameraManager.Instance.UiCamera.WorldToViewportPoint(pos[0]);
				posInViewport.Scale(topCanvas.CanvasRect.size);
				(fx.transform as RectTransform).anchoredPosition = posInViewport;
			}
		}

		private void SetButtonHelpTooltip(string text)
		{
			if (_buttonHelpTooltip != null)
			{
				_buttonHelpTooltip.Text = text;
			}
		}

		private void HandleRealReward()
		{
			// The tooltip uses the singular form of the real resource name.
			SetButtonHelpTooltip(Locale.GetPluralForm("real", string.Empty, 1));
			_itemImage.sprite = _realRewardSprite;
		}

		private void SetAsClaimed()
		{
			IsReadyToClaim = false;
			if (_buttonHelpTooltip != null)
			{
				_buttonHelpTooltip.enabled = true;
			}

			if (_claimedImage != null)
			{
				_claimedImage.gameObject.SetActive(true);
			}

			if (_claimBack != null)
			{
				_claimBack.enabled = false;
			}

			// Removes the available-to-claim material before desaturation is applied under the
			// same key.
			GuiEffect.Reset(gameObject, this);
			GuiEffect.DesaturateEnable(true, gameObject, this, true, null);
			_claimText.color = _colorsMap["defaultLabelColor"];
		}

		private void SetAsAvailableToClaim()
		{
			IsReadyToClaim = true;
			if (_buttonHelpTooltip != null)
			{
				_buttonHelpTooltip.enabled = false;
			}

			if (_backgroundImage != null)
			{
				_backgroundImage.color = _colorsMap["contentReady"];
			}
			_claimText.color = _colorsMap["readyToClaimLabelColor"];
			// Registered under this item, so Clear and SetAsClaimed can reset it.
			GuiEffect.SetCustomMaterial(gameObject, this, _availableToClaimMaterial, true);
			if (_claimBack != null)
			{
				_claimBack.enabled = true;
			}
		}

		private void SetImageFromResourceStorage(string spriteName)
		{
			// Only the latest loader is kept. A missing sprite is logged and the current image
			// stays.
			_spriteLoader = ResourceStorage.Instance.Get<UnityEngine.Sprite>(spriteName);
			if (_spriteLoader != null)
			{
				_spriteLoader.GetAsset(OnSpriteLoaded);
			}
			else
			{
				Tracer.LogWarning("No sprite with name: " + spriteName, TagType.Evtedor);
			}
		}

		private void OnSpriteLoaded(Sprite sprite)
		{
			// The sprite may arrive after the item is destroyed, which Unity's null checks detect.
			if (this != null && gameObject != null && _itemImage != null)
			{
				_itemImage.sprite = sprite;
			}
		}

		private void OnDestroy()
		{
			if (_spriteLoader != null)
			{
				_spriteLoader.Dispose();
			}
			_spriteLoader = null;
		}
	}
}
