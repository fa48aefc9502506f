/*
 * A tooltip showing one clan chest level's rewards, with left and right paging that wraps around.
 * Init clamps the level into the current set and shows it one-based. When that level equals the
 * clan's stored rewardIdx, it uses the clan's stored reward instead of the definition.
 */
using Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanChestTooltip : ClanRewardTooltipBase
	{
		[SerializeField] Text _level;

		private int _chestLevel;
		private ClanChestModel _chestModel;

		public void Init(ISharedLogic logic, ClanChestModel chestModel, int chestLevel)
		{
			_chestModel = chestModel;
			ClanChestDef[] chestSet = chestModel.CurrentChestSet(logic.Clan);
			_chestLevel = Mathf.Clamp(chestLevel, 0, chestSet.Length - 1);
			_level.text = $"{_chestLevel + 1}/{chestSet.Length}";
			CommonRewardDef rewards = chestSet[_chestLevel].rewards;
			if (logic.Clan != null && logic.Clan.clanChest != null && _chestLevel == logic.Clan.clanChest.rewardIdx)
			{
				rewards = logic.Clan.clanChest.reward;
			}
			Init(logic, rewards);
		}

		protected override void LeftClicked()
		{
			// Wraps around: in a set of 5, left from 0 goes to 4 and right from 4 goes to 0.
			int leftLvl = _chestLevel - 1 < 0 ? _chestModel.CurrentChestSet(Logic.Clan).Length - 1 : _chestLevel - 1;
			Init(Logic, _chestModel, leftLvl);
		}

		protected override void RightClicked()
		{
			int rightLvl = _chestLevel + 1 == _chestModel.CurrentChestSet(Logic.Clan).Length ? 0 : _chestLevel + 1;
			Init(Logic, _chestModel, rightLvl);
		}
	}
}
