/*
 * Leaderboard dialog for one NPC chain slot. Init looks up the slot's chain id, resets the
 * scroller and creates a new carousel that uses this dialog as its element factory. It then shows
 * a throbber and requests the top list from the player info manager. The reply arrives in
 * InitCarousel, which hides the throbber and wraps each entry with its place and the chain length.
 * It also marks the player's own row and scrolls to it.
 */
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Carousel;
using Evtedor.NpcChain.Data;
using Evtedor.Server;
using UnityEngine;


namespace Evtedor.Gui.Controllers.NpcChain
{
	[ResourceAttribute("Gui/NpcChain/NpcChainTopPointsDialog")]
	public class NpcChainTopPointsDialog : GuiController, ICarouselFactory<NpcChainTopPointsElementData>
	{
		[SerializeField] private NpcChainTopPointsElement _elementPrefab;
		[SerializeField] private RectTransform _elementsContainer;
		[SerializeField] private CarouselVerticalScroller _scroller;
		[SerializeField] private GameObject _throbber;

		private string _slotId;

		private Carousel<NpcChainTopPointsElementData> _carousel;

		public void Init(string slotId)
		{
			// slotId must be a key of npcChainScores for this lookup.
			var chainId = _logic.Data.self.npcChainScores[slotId].id;

			_slotId = slotId;
			
			_scroller.Clear();
			_carousel = new Carousel<NpcChainTopPointsElementData>(_scroller, this);

			_throbber.gameObject.SetActive(true);
			_playerInfoManager.GetNpcChainTop(slotId, chainId, InitCarousel);
		}

		private void ShowTestData()
		{
			var testEntries = new List<NpcChainTopEntry>();
			for (int i = 0; i < 10; i++) {
				var entry = new NpcChainTopEntry();
				entry.Points = Mathf.RoundToInt(UnityEngine.Random.value * 1000);
				entry.Name = string.Format("Player {0}", i);
				entry.UserId = _logic.Data.self.userId + "0";
				entry.Progress = 700;
				entry.TopPlacementChange = i - 3;
				testEntries.Add(entry);
			}
			
			testEntries.Last().UserId = _logic.Data.self.userId;
			
			InitCarousel(testEntries);
		}

		private void InitCarousel(List<NpcChainTopEntry> entries)
		{
			// The chain here comes from the slot's current stage, not from the id used for the
			// request in Init.
			var chainId = _logic.Queries.NpcChain.GetCurrentStage(_slotId).chain;
			var chain = _dataCenter.Defs.npcChains.chains[chainId];

			_throbber.gameObject.SetActive(false);
			var list = new List<NpcChainTopPointsElementData>();

			for (int i = 0; i < entries.Count; i++) {
				var data = new NpcChainTopPointsElementData();

				data.TopEntry = entries[i];
				// Places follow the order of the received list, so index 0 is place 1. MaxProgress
				// is the number of entries in the chain definition.
				data.Place = i + 1;
				data.MaxProgress = chain.Count;
				data.IsPlayer = data.TopEntry.UserId == _logic.Data.self.userId;

				list.Add(data);
			}

			_carousel.Init(list);
			// Scrolls to the player only when the player's id is in the list.
			var playerIndex = list.FindIndex(z => z.IsPlayer);
			if (playerIndex >= 0)
				_carousel.ScrollTo(list[playerIndex]);
		}
		
		/// <summary>
		/// Factory the carousel uses to instantiate element views under the given parent.
		/// </summary>
		public ICarouselItem<NpcChainTopPointsElementData> Create(RectTransform parent)
		{
			var element = _elementPrefab.gameObject.InstantiateInParent<NpcChainTopPointsElement>(parent, false);
			return element;
		}
	}
}
