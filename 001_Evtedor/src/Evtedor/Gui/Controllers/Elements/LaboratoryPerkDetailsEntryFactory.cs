/*
 * Feeds perk type and values to the base perk details factory from clan perk definitions.
 * Initialize looks up the pack in the given tree and reads the grade index from the clan manager.
 * Until it runs, the properties return null and zero.
 */
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	public class LaboratoryPerkDetailsEntryFactory : PerkDetailsEntryFactory
	{
		private string _perkType;

		private float _perkValue;

		private float _nextLevelPerkValue;

		protected IDataCenter DataCenter { get; private set; }

		protected override string PerkType => _perkType;

		protected override float PerkValue => _perkValue;

		protected override float NextLevelPerkValue => _nextLevelPerkValue;

		protected override string HintText => null;

		public LaboratoryPerkDetailsEntryFactory(ISharedLogic logic, IDataCenter dataCenter)
			: base(logic)
		{
			DataCenter = dataCenter;
		}

		public void Initialize(string treeId, string packId)
		{
			// Adding one to the grade index gives the number of grades earned, e.g. index 2 gives
			// 3; with gradeIncValue 5 the perk value is 15.
			int gradesEarned = DataCenter.ClanManager.GetGradeIndex(treeId, packId) + 1;
			lanvetor.evtedor.defData.ClanPerksTreeDef clanPerksTreeDef = base.Logic.Defs.clanPerksTrees[treeId];
			lanvetor.evtedor.defData.ClanPerksPackDef clanPerksPackDef = clanPerksTreeDef.packs[packId];
			_perkType = clanPerksPackDef.perkEffectId;
			// Max clamps a negative product to zero.
			_perkValue = Mathf.Max(0f, gradesEarned * (float)clanPerksPackDef.gradeIncValue);
			_nextLevelPerkValue = 0f;
			lanvetor.evtedor.defData.ClanPerkGradeDef nextGradeDef = DataCenter.ClanManager.GetNextGradeDef(treeId, packId);
			if (nextGradeDef != null)
			{
				// The next-level value is one more increment, not a running total, and stays zero
				// when there is no next grade.
				_nextLevelPerkValue = (float)clanPerksPackDef.gradeIncValue;
			}
		}
	}
}
