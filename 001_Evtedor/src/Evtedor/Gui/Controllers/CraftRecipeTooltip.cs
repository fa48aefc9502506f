/*
 * Sets a workshop element's tooltip text, colour and go-to button in Awake, and navigates to where
 * the item comes from when the button is used.
 */
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers
{
	public class CraftRecipeTooltip : MonoBehaviour
	{
		[SerializeField]
		private WorkshopDialogContentCraft _mainScreen;

		[SerializeField]
		private WorkshopDialogItemElement _element;

		[SerializeField]
		private RectTransform _goToSlot;

		[SerializeField]
		private Text _label;

		[SerializeField]
		private ColorsMap _colors;

		/// <summary>
		/// The state is chosen once at Awake and does not follow later changes.
		/// </summary>
		public void Awake()
		{
			string id;
			string key = "normal";
			bool active = true;
			if (_mainScreen.IsBaseMaterial(_element.ConsumableId))
			{
				id = "workshop_basematerial_tooltip";
			}
			else if (_mainScreen.IsRecipeForElementAvailable(_element.ConsumableId))
			{
				id = "workshop_recipe_available";
			}
			else
			{
				id = "workshop_recipe_not_available";
				key = "locked";
				active = false;
			}
			// Clan material ids replace the text but keep the colour key, so an unavailable clan
			// war material shows locked colour with the button still visible.
			if (_element.IsClanWarMaterialElement)
			{
				id = "workshop_clanwarmaterial_tooltip";
			}
			else if (_element.IsClanHhMaterialElement)
			{
				id = "workshop_clanhhmaterial_tooltip";
			}
			_goToSlot.gameObject.SetActive(active || _element.IsClanWarMaterialElement || _element.IsClanHhMaterialElement);
			_label.text = Locale.TryGet(id);
			_label.color = _colors[key];
		}

		/// <summary>
		/// Clan materials are checked before base materials here, while Awake checks them after.
		/// </summary>
		public void GoToRecipe()
		{
			if (_element.IsClanWarMaterialElement)
			{
				_mainScreen.GoToClanwarMap();
			}
			else if (_element.IsClanHhMaterialElement)
			{
				_mainScreen.GoToClanHhMaterialReceiveScreen();
			}
			else if (_mainScreen.IsBaseMaterial(_element.ConsumableId))
			{
				_mainScreen.GoToBaseMaterialMapItem(_element.ConsumableId);
			}
			else
			{
				_mainScreen.ScrollToRecipeItem(_element.ConsumableId, true);
			}
			// Closes the help tooltip on the element after navigating.
			_element.gameObject.GetComponent<ButtonHelpTooltip>().Close();
		}
	}
}
