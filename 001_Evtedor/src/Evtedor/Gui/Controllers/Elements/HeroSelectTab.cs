/*
 * Dialog tab that shows how many new heroes exist, passing ShowChests from the action settings,
 * and lets its inherited button be enabled or disabled.
 */
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroSelectTab : DialogTab
	{
		[SerializeField]
		private RectTransform _offsetObject;
		[SerializeField]
		private Vector2 _offsetDelta;
		[SerializeField]
		private StretchCounter _counter;

		private HeroActionData _settings;
		private IDataCenter _dataCenter;

		public void Init(HeroActionData settings, IDataCenter dataCenter)
		{
			_settings = settings;
			_dataCenter = dataCenter;
			UpdateCounter();
		}

		/// <summary>
		/// Needs Init first for the settings and data center; a missing counter is skipped.
		/// </summary>
		public void UpdateCounter()
		{
			if (_counter != null)
			{
				_counter.SetValue(_dataCenter.HeroesModel.GetNewCount(_settings.ShowChests));
			}
		}

		public void SetInteractable(bool value)
		{
			_button.interactable = value;
		}
	}
}
