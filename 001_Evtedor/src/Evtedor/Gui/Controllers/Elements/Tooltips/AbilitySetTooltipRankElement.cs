/*
 * Fills one rank row of an ability-set tooltip with a localized rank caption and a row of ability
 * badges, all showing the same level.
 */
using Elravan.Locale;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
	public class AbilitySetTooltipRankElement : MonoBehaviour
	{
		[SerializeField]
		private Text _rankText;

		[SerializeField]
		private GameObject _abilContainer;

		[SerializeField]
		private GameObject _abilPrefab;

		public void Init(int rank, int abilCount, int abilLevel)
		{
			// The rank is zero-based, so rank 0 is shown as Roman I, and the level is shown one
			// higher.
			_rankText.text = Locale.TryGet("workshop_bonus_ranks_single", Formatter.ToRoman(rank + 1));
			for (int i = 0; i < abilCount; i++)
			{
				GameObject gameObject = _abilPrefab.InstantiateInParent(_abilContainer);
				Text componentInChildren = gameObject.GetComponentInChildren<Text>();
				componentInChildren.text = (abilLevel + 1).ToString();
			}
		}
	}
}
