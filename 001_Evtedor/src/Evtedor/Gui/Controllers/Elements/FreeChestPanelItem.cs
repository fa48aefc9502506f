/*
 * Fills one panel entry, either as a claimable regular free chest that stores a claim callback, or
 * as the entry for a daily reward chain reward. An image id is taken from the chest, consumable or
 * hero definition, and the sprite is loaded through ResourceStorage with a callback. Resource
 * rewards use a serialized sprite instead. ClaimChest runs the stored callback at most once.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using Elravan.Utils;
using Evtedor.Gui.Controllers.NpcChain;
using Elravan.Resources;
using Elravan.Common.Resources;
using Elravan.Locale;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Elements
{
	public class FreeChestPanelItem : MonoBehaviour
	{		
		[SerializeField]
		private GameObject _shinyBack;
		[SerializeField]
		private Image _chestImage;
		[SerializeField]
		private Text _claimText;
		[SerializeField]
		private Sprite _realRewardSprite;

		/// <summary>
		/// Set only by InitClaiamable and cleared after the first ClaimChest, so repeated clicks do
		/// not claim again.
		/// </summary>
		private Action _claimCallback;

		/// <summary>
		/// Holds the resource handle of the most recent sprite request.
		/// </summary>
		private Elravan.Common.Resources.IResource<Sprite> _resourceSprite;

		public void InitClaimableRegular(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter, string chestId)
		{
			InitClaiamable(logic, chestId, () =>
			{
				logic.Commands.ClaimFreeChest(logic, guiManager, dataCenter, chestId);
			});
		}

		public void InitRewardChainPanelItem(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter, string maxRewardIdKeyInTable)
		{
			_claimText.text = Locale.TryGet("free_daily_reward_panel_label", maxRewardIdKeyInTable);
			// The key string is parsed as an int, mapped through rewardTable to a reward key and
			// looked up in rewards. For example, "5" reads rewardTable[5]. A non-numeric key makes
			// int.Parse throw FormatException.
			var reward = logic.Defs.dailyRewardsChain.rewards[logic.Defs.dailyRewardsChain.rewardTable[int.Parse(maxRewardIdKeyInTable)]];
			// Resources take priority over everything else. After that, the first key of chests,
			// then consumables, then heroParts picks the icon, and only that first entry is shown.
			if (reward.resources != null)
			{
				InitResourceReward();
				return;
			}
			string imageId = null;
			if (reward.chests != null)
				imageId =  logic.Defs.chests[reward.chests.Keys.First()].icon;
			else if (reward.consumables != null)
				imageId =  logic.Defs.heroBoostConsumables[reward.consumables.Keys.First()].icon;
			else if (reward.heroParts != null)
				imageId =  logic.Defs.heroes[reward.heroParts.Keys.First()].smallIcon;
			// If no reward type matched, imageId stays null and the image keeps its previous
			// sprite.
			InitWithImageId(imageId);
		}

		private void InitClaiamable(ISharedLogic logic, string chestId, Action claimCallback)
		{
			var imageId = logic.Defs.chests[chestId].icon;
			InitWithImageId(imageId);
			_claimCallback = claimCallback;
			_claimText.text = Locale.TryGet("free_chest_claim_chest");
		}

		private void InitResourceReward()
		{
			_chestImage.sprite = _realRewardSprite;
		}

		private void InitWithImageId(string imageId)
		{
			if (imageId == null)
				return;
			_resourceSprite = ResourceStorage.Instance.Get<Sprite>(imageId);
			_resourceSprite.GetAsset(OnSpriteLoaded);
		}

		/// <summary>
		/// The load can finish after this object is destroyed. Unity's overloaded == makes a
		/// destroyed object compare equal to null, which these checks rely on.
		/// </summary>
		private void OnSpriteLoaded(Sprite sprite)
		{
			if (this != null &&
			    gameObject != null &&
			    _chestImage != null)
			{
				_chestImage.sprite = sprite;
			}
		}

		public void ClaimChest()
		{
			if (_claimCallback != null)
				_claimCallback();
			_claimCallback = null;
		}

		private void OnDestroy()
		{
			StopAllCoroutines();
		}
	}
}
