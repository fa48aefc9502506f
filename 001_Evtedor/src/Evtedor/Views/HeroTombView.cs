/*
 * Map view for a hero tomb. Clicking it collects its model. On removal it plays the grab animation
 * of the tomb's real reward, then hides itself and runs the base teardown.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using Elravan.Gui;
using Elravan.Locale;

using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Fx;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tools;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Views
{
	public class HeroTombView : MapItemView<HeroTombModel>
	{
		/// <summary>
		/// Left empty with no base call, so the tomb gets no menu buttons.
		/// </summary>
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons) {}

		public override void OnPointerClick(BaseEventData eventData)
		{
			base.OnPointerClick(eventData);

			_model.Collect();
		}

		public override void Destroy()
		{
			// When either is null, neither the animation nor the base teardown runs.
			if (this.gameObject != null && _model != null)
			{
				StartCoroutine(DoAfterGrabAnimation("real", _model.RealReward, () => 
				{
					// Checked again because the object may be gone by the time the animation
					// finishes.
					if (this.gameObject != null)
					{
						this.gameObject.SetActive(false);
						base.Destroy();
					}
				}, true));
			}
		}
	}
}
