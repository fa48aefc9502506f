/*
 * Shows one ability set bonus icon. Init looks up the set definition and starts an asynchronous
 * sprite load that activates the icon when it arrives. It enables the help tooltip only when a
 * callback is given. The loader is kept until the object is destroyed, and is then disposed.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AbilitySetBonusItem : MonoBehaviour
	{
		[SerializeField] private Image _icon;

		private IResource<Sprite> _loader;

		public void Init(ISharedLogic logic, string id, int rank, Action<AbilityBonusTooltip> onTooltipCreated = null)
		{
			var def = logic.Defs.heroAbilitySetBonuses[id];
			LoadIcon(def.icon);
			var initWithHelp = onTooltipCreated != null;
			var helpTooltip = GetComponent<ButtonHelpTooltip>();
			if (helpTooltip != null)
			{
				helpTooltip.enabled = initWithHelp;
				if (initWithHelp)
				{
					helpTooltip.Unsubscribe();
					// Each created tooltip's behaviour is fetched as AbilityBonusTooltip before it
					// is handed to the caller's callback.
					helpTooltip.OnTooltipCreated += t => onTooltipCreated(t.GetTooltipBehaviour<AbilityBonusTooltip>());
				}
			}
		}

		public void DesaturateIcon(bool enable = true)
		{
			GuiEffect.DesaturateEnable(enable, _icon.gameObject, this, false, null);
		}

		private void LoadIcon(string icon)
		{
			_loader = ResourceStorage.Instance.Get<Sprite>(icon);
			_loader.GetAsset(SetIcon);
		}

		private void SetIcon(Sprite icon)
		{
			if (_icon == null)
			{
				return;
			}
			_icon.gameObject.SetActive(true);
			_icon.sprite = icon;
		}

		private void OnDestroy()
		{
			if (_loader != null)
			{
				_loader.Dispose();
			}
			_loader = null;
		}
	}
}
