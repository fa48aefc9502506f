/*
 * Fills the battle end reward area with one element per consumable reward, looking up each
 * reward's hero boost consumable definition by id. An empty list hides the area and adds nothing.
 */
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Evtedor.Resources;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Upgrade;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Elravan.Resources;
using lanvetor;

namespace Evtedor.Gui.Controllers.Elements
{
	public class BattleEndRewardElement : MonoBehaviour
	{
		[SerializeField]
		private GameObject _rewardsObject;

		[SerializeField]
		private ConsumableBattleEndRewardElement _rewardImagePrefab;

		[SerializeField]
		private Text _upperHeader;

		[SerializeField]
		private Text _bottomHeader;

		[SerializeField]
		private Text _bottomText;

		[SerializeField]
		private Transform _rewardItemsContainer;

		[SerializeField]
		private HeroPartIcon _heroPartPrefab;

		public void ShowReward(bool show)
		{
			_rewardsObject.SetActive(show);
		}

		public void Init(List<ConsumableRewardData> consumables, DefData defs)
		{
			// Any() needs a non-null list; an empty one hides the rewards object and returns
			// before anything is created.
			var hasConsumables = consumables.Any();
			ShowReward(hasConsumables);

			if (!hasConsumables)
				return;

			_bottomText.gameObject.SetActive(true);


			// Each entry creates a new element under the container, so a second call adds to the
			// elements already there; every id must exist in defs.heroBoostConsumables.
			foreach (var rewardItem in consumables)
			{
				var id = rewardItem.id;
				var count = rewardItem.count;

				var consumableDef = defs.heroBoostConsumables[id];
				_rewardImagePrefab.gameObject.InstantiateInParent<ConsumableBattleEndRewardElement>(_rewardItemsContainer).Init(consumableDef ,count);
			}

		}

	}
}
