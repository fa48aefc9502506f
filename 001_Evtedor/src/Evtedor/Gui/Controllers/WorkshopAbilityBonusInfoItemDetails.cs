/*
 * Fills one expanded rank row of a workshop ability set bonus from an AbilityGroupData. The row
 * gets a detailed rank description and a newly instantiated ability group listing the rank's cards
 * against its minimum level. Its bonus icon's tooltip text and greyed state depend on whether the
 * player owns the cards for this rank.
 */
using Evtedor;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.HeroAbilities;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using LocaleDictionary = Evtedor.Locales.LocaleDictionary;

using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Data;

namespace Evtedor.Gui.Controllers
{
	public class WorkshopAbilityBonusInfoItemDetails : MonoBehaviour
	{
		#region Inspector
		[SerializeField]
		SetBonusAbilityGroup _abilityGroupPrefab;
		[SerializeField]
		LayoutGroup _abilityGroupsRoot;
		[SerializeField]
		Text _shortDescription;
		[SerializeField]
		Text _rank;
		[SerializeField]
		AbilitySetBonusItem _bonusItem;
		[SerializeField]
		Image _background;
		#endregion
		
		public WorkshopAbilityBonusInfoItem.AbilityGroupData Data
		{
			get;
			private set;
		}
		
		public void ShowBackground(bool enable)
		{
			_background.enabled = enable;
		}
		
		public void Init(ISharedLogic logic, 
						 ButtonCallbackEntry cbEntry,  
						 IGuiManager guiManager,
						 WorkshopAbilityBonusInfoItem.AbilityGroupData data, 
						 string bonusId,
						 int bonusRank)
		{
			Data = data;
			
			if (_shortDescription != null)
			{
				_shortDescription.text = 
					HeroAbilitiesHelper.GetHeroAbilitySetBonusDetailedDesc(logic, 
						                                                       bonusId, 
						                                                       bonusRank);
			}
			
			// Each call adds another ability group under the root without removing earlier ones.
			var abilityGroup = _abilityGroupPrefab.gameObject.InstantiateInParent<SetBonusAbilityGroup>(_abilityGroupsRoot.transform, false);
			string descriptionText;
			if (data.GroupAvailable)
				descriptionText = LocaleDictionary.WorkshopLocale.BonusGotoHeroes.Value;
			else
			{
				descriptionText = LocaleDictionary.WorkshopLocale.BonusGotoShopForBonus.Value;
			}
			// The abilities list is passed as is, so its owned levels and counts come from the
			// group built for this rank.
			abilityGroup.Init(logic, guiManager, data.Abilities, data.MinRank, 4);
			
			_bonusItem.Init(logic, bonusId, data.AbilityGroupRank, t => t.InitWorkshopTooltip(logic, bonusId, data.AbilityGroupRank, descriptionText, cbEntry));
			if (!data.GroupAvailable)
				_bonusItem.DesaturateIcon(true);
			
			// The rank is zero-based, so 1 is added before ToRoman; rank 2 is converted from 3.
			if (_rank != null)
				_rank.text = (data.AbilityGroupRank + 1).ToRoman();
		}
		
	}

}
