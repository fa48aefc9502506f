/*
 * Shows a top-rewards row: the place label is upper-cased, received rows get the received
 * background sprite, and the rest of the setup goes to the base milestone Init.
 */
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
	public class TopRewardItem : MilestoneItem
	{
		[SerializeField] private Text _placeLabel;
		[SerializeField] private Image _placeBackground;

		public void Init(string placeLabel, ISharedLogic logic, string defId, float resourceRewardMultiplier, SpritesMap _spritesMap, bool recieved)
		{
			_placeLabel.text = placeLabel.ToUpperInvariant();
			if (recieved)
				_placeBackground.sprite = _spritesMap["recievedLabelBack"];

			this.Init(logic, _spritesMap, defId, resourceRewardMultiplier, recieved);
		}
	}
}
