/*
 * Abstract base for Unity panels that list a chain event's rewards in a scrolled container.
 * Subclasses fill the container in Init, empty it in Clear and release resources in Dispose. The
 * base scrolls to the last received milestone and forwards hero clicks through HeroClicked.
 */
using System;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.NpcChain
{
	public abstract class RewardsContent : MonoBehaviour, IDisposable
	{
		public virtual string TitleKey => null;

		[SerializeField]protected RectTransform _itemsContainer;
		[SerializeField]protected SpritesMap _spritesMap;
		protected ISharedLogic _logic;

		public event Action<string> HeroClicked;

		public abstract void Init(ISharedLogic logic, string eventSlotId,
			ChainEvent eventData, NpcChainsModel npcChains);

		public abstract void Clear();

		protected void ScrollToReceived()
		{
			int ignoreCounter;
			// A first child without MilestoneItem is not a milestone, so milestone indices are
			// shifted down by one when the offset is computed.
			if (_itemsContainer.transform.childCount > 0 && _itemsContainer.transform.GetChild(0).gameObject.GetComponent<MilestoneItem>() == null)
				ignoreCounter = 1;
			else
				ignoreCounter = 0;
			// Scanning from the end makes the last received milestone win. For example, i = 3
			// after a non-milestone first child, with width 100 and spacing 10, gives x = -(2 *
			// (100 + 20)) = -240. If no milestone is received, the position is left unchanged.
			for (int i = _itemsContainer.transform.childCount - 1; i >= 0; i--)
			{
				var childGo = _itemsContainer.transform.GetChild(i).gameObject;
				var milestone = childGo.GetComponent<MilestoneItem>();
				var layout = _itemsContainer.gameObject.GetComponent<HorizontalLayoutGroup>();
				var spacing = layout != null ? layout.spacing * 2 : 0;
				if (milestone == null)
					continue;
				var width = milestone.RectTransform().rect.width;
				if (milestone.Received)
				{
					_itemsContainer.anchoredPosition =
						new Vector2((-((i - ignoreCounter) * (width + spacing))),
							_itemsContainer.anchoredPosition.y);
					return;
				}
			}
		}

		protected void OnHeroClicked(string defId)
		{
			if (HeroClicked != null)
				HeroClicked(defId);
		}

		public abstract void Dispose();
	}
}
