/*
 * View for the NPC chain map item. It shows or hides its game object from the item's IsVisible,
 * rechecking on every NpcChainChanged. A click opens the chain select screen.
 */
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Elravan.Common;
using UnityEngine.EventSystems;

namespace Evtedor.GlobalMap
{
	public class NpcChainView : GlobalMapItemView
	{
		public override void Init(ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter, IGuiManager guiManager, ITickScheduler tickScheduler)
		{
			base.Init(logic, model, dataCenter, guiManager, tickScheduler);

			(model as NpcChainMapItem).NpcChainChanged += OnNpcChainChanged;
			// Applied once immediately, so visibility is right before the first change event
			// arrives.
			OnNpcChainChanged();
		}

		public override void OnDestroy()
		{
			(_model as NpcChainMapItem).NpcChainChanged -= OnNpcChainChanged;
			base.OnDestroy();
		}

		public override void OnPointerClick(BaseEventData eventData)
		{
			_guiManager.ShowScreen<NpcChainSelectScreen>(true).Init(null);
		}

		private void OnNpcChainChanged()
		{
			gameObject.SetActive((_model as NpcChainMapItem).IsVisible());
		}

		/// <summary>
		/// Empty override with no base call, so this view's bubble is never updated.
		/// </summary>
		public override void UpdateBubble()
		{
		}
	}

}
